/*
 * Holds an icon for a service category: a name, an image URL and a CSS class, linked through the
 * nullable id_categoria.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    
    public partial class IconoCategoriServicio
    {
        public int id_icono { get; set; }
        public string nombre_icono { get; set; }
        public string url_icono { get; set; }
        public Nullable<int> id_categoria { get; set; }
        public string class_icono { get; set; }
    
        public virtual CategoriaServicio CategoriaServicio { get; set; }
    }
}
