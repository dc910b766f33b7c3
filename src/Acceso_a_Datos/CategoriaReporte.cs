/*
 * Holds a report category with its reports; Reporte starts as an empty set so a new category can
 * take reports at once.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System.Collections.Generic;
    
    public partial class CategoriaReporte
    {
        public CategoriaReporte()
        {
            this.Reporte = new HashSet<Reporte>();
        }
    
        public int id_categoria { get; set; }
        public string titulo_categoria { get; set; }
    
        public virtual ICollection<Reporte> Reporte { get; set; }
    }
}
