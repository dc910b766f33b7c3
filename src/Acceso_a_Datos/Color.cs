/*
 * Holds a named color with its hexadecimal code; reports point to it through id_color, and Reporte
 * starts as an empty set.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System.Collections.Generic;
    
    public partial class Color
    {
        public Color()
        {
            this.Reporte = new HashSet<Reporte>();
        }
    
        public int id_color { get; set; }
        public string nombre_color { get; set; }
        public string hexadecimal_color { get; set; }
    
        public virtual ICollection<Reporte> Reporte { get; set; }
    }
}
