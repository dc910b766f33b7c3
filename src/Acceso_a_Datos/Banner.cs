/*
 * Holds one banner row: an id, an image URL, a title, a linked report's name and URL, and a type
 * code that pages filter on.
 */
namespace Nortevo.Acceso_a_Datos
{
    public partial class Banner
    {
        public int id_banner { get; set; }
        public string url_banner { get; set; }
        public string titulo_banner { get; set; }
        public string nombre_reporte { get; set; }
        public string url_reporte { get; set; }
        public string tipo_banner { get; set; }
    }
}
