/*
 * Holds a service category with its services and icons, and both collections start empty in the
 * constructor. The services page lists only categories with at least one service whose
 * estadocalcu_servicio is "A".
 */
namespace Nortevo.Acceso_a_Datos
{
    using System.Collections.Generic;
    
    public partial class CategoriaServicio
    {
        public CategoriaServicio()
        {
            this.Servicio = new HashSet<Servicio>();
            this.IconoCategoriServicio = new HashSet<IconoCategoriServicio>();
        }
    
        public int id_categoria { get; set; }
        public string nombre_categoria { get; set; }
    
        public virtual ICollection<Servicio> Servicio { get; set; }
        public virtual ICollection<IconoCategoriServicio> IconoCategoriServicio { get; set; }
    }
}
