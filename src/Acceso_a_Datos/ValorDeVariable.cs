/*
 * Holds one selectable value of a cost variable; the calculator sends id_valor together with
 * id_variable to CalcularValor.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    
    public partial class ValorDeVariable
    {
        public int id_valor { get; set; }
        public string nombre_valor { get; set; }
        public Nullable<int> id_variable { get; set; }
    
        public virtual VariableDeCosto VariableDeCosto { get; set; }
    }
}
