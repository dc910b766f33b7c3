/*
 * Holds a service within a category, with a minimum and maximum price, a calculator state, a
 * fact-sheet id and the cost variables that feed its quote.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    using System.Collections.Generic;
    
    public partial class Servicio
    {
        public Servicio()
        {
            this.VariableDeCosto = new HashSet<VariableDeCosto>();
        }
    
        public int id_servicio { get; set; }
        public string nombre_servicio { get; set; }
        public string descripcion_servicio { get; set; }
        public Nullable<decimal> precio_minimo { get; set; }
        public Nullable<decimal> precio_maximo { get; set; }
        public Nullable<int> id_categoria { get; set; }
        /// <summary>
        /// The services page offers this service in its calculator only when the value equals "A".
        /// </summary>
        public string estadocalcu_servicio { get; set; }
        /// <summary>
        /// The quote message uses this value as a Google Drive file id when it builds its link.
        /// </summary>
        public string urlficha_servicio { get; set; }
    
        public virtual CategoriaServicio CategoriaServicio { get; set; }
        public virtual ICollection<VariableDeCosto> VariableDeCosto { get; set; }
    }
}
