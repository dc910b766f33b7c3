/*
 * Maps the database's diagram table: a diagram name, an owner id, an id, an optional version and
 * the binary definition.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    
    public partial class sysdiagrams
    {
        public string name { get; set; }
        public int principal_id { get; set; }
        public int diagram_id { get; set; }
        public Nullable<int> version { get; set; }
        public byte[] definition { get; set; }
    }
}
