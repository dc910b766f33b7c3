/*
 * Holds a course with its text, image, video, syllabus and page URLs, an optional category and an
 * optional rating. Because id_categoria is nullable, a course may have no category, and then the
 * CategoriaCurso navigation stays null; HerramientaCurso starts as an empty set of the course's
 * tools.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    using System.Collections.Generic;
    
    public partial class Curso
    {
        public Curso()
        {
            this.HerramientaCurso = new HashSet<HerramientaCurso>();
        }
    
        public int id_curso { get; set; }
        public string titulo_curso { get; set; }
        public string descripcion_curso { get; set; }
        public string url_imagen { get; set; }
        public string url_video { get; set; }
        public string pagina_principal { get; set; }
        public Nullable<int> id_categoria { get; set; }
        public string urlsilabo_curso { get; set; }
        public string urlhtml_curso { get; set; }
        public Nullable<decimal> estrellas_curso { get; set; }
    
        public virtual CategoriaCurso CategoriaCurso { get; set; }
        public virtual ICollection<HerramientaCurso> HerramientaCurso { get; set; }
    }
}
