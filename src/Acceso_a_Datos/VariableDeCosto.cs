/*
 * Holds a cost variable of a service with an optional weight. Its ValorDeVariable set, which
 * starts empty, holds the options that the services page puts in that variable's dropdown.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    using System.Collections.Generic;
    
    public partial class VariableDeCosto
    {
        public VariableDeCosto()
        {
            this.ValorDeVariable = new HashSet<ValorDeVariable>();
        }
    
        public int id_variable { get; set; }
        public string nombre_variable { get; set; }
        public Nullable<int> peso_variable { get; set; }
        public Nullable<int> id_servicio { get; set; }
    
        public virtual Servicio Servicio { get; set; }
        public virtual ICollection<ValorDeVariable> ValorDeVariable { get; set; }
    }
}
