/*
 * Holds a course category and its courses; the constructor starts Curso as an empty set so a new
 * category can take courses without a null check.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System.Collections.Generic;
    
    public partial class CategoriaCurso
    {
        public CategoriaCurso()
        {
            this.Curso = new HashSet<Curso>();
        }
    
        public int id_categoria { get; set; }
        public string nombre_categoria { get; set; }
    
        public virtual ICollection<Curso> Curso { get; set; }
    }
}
