/*
 * Holds a published image entry: a title, a description, an optional publication date and an image
 * URL.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    
    public partial class RepoImagen
    {
        public int id_imagen { get; set; }
        public string titulo_imagen { get; set; }
        public string descripcion_imagen { get; set; }
        public Nullable<System.DateTime> fecha_publicacion { get; set; }
        public string url_imagen { get; set; }
    }
}
