/*
 * Holds one collaborator's profile: name, role, description, photo and CV URLs, plus
 * likedin_colaborador and email fields, with no related entities.
 */
namespace Nortevo.Acceso_a_Datos
{
    public partial class Colaborador
    {
        public int id_colaborador { get; set; }
        public string nombre_colaborador { get; set; }
        public string cargo_colaborador { get; set; }
        public string descripcion_colaborador { get; set; }
        public string url_foto { get; set; }
        public string url_cv { get; set; }
        public string likedin_colaborador { get; set; }
        public string email_colaborador { get; set; }
    }
}
