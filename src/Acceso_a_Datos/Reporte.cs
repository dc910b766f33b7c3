/*
 * Holds a published report with its dates, a download counter and its URL. id_color and
 * id_categoria are nullable keys behind the Color and CategoriaReporte navigations, which stay
 * null when their key is null.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    
    public partial class Reporte
    {
        public int id_reporte { get; set; }
        public string titulo_reporte { get; set; }
        public string descripcion_reporte { get; set; }
        public Nullable<System.DateTime> fecha_publicacion { get; set; }
        public Nullable<System.DateTime> fecha_reporte { get; set; }
        public Nullable<int> numero_descargas { get; set; }
        public string url_reporte { get; set; }
        public Nullable<int> id_color { get; set; }
        public Nullable<int> id_categoria { get; set; }
    
        public virtual CategoriaReporte CategoriaReporte { get; set; }
        public virtual Color Color { get; set; }
    }
}
