/*
 * Holds a dashboard entry: a title, a source, an optional date, a URL, a state string and an
 * optional priority number, with no related entities.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    
    public partial class Dashboard
    {
        public int id_dashboard { get; set; }
        public string titulo_dashboard { get; set; }
        public string fuente_dashboard { get; set; }
        public Nullable<System.DateTime> fecha_dashboard { get; set; }
        public string url_dashboard { get; set; }
        public string estado_dashboard { get; set; }
        public Nullable<int> prioridad { get; set; }
    }
}
