/*
 * Holds a tool tied to a course through the nullable id_curso, which backs the Curso navigation.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    
    public partial class HerramientaCurso
    {
        public int id_herramienta { get; set; }
        public string nombre_herrramienta { get; set; }
        public Nullable<int> id_curso { get; set; }
    
        public virtual Curso Curso { get; set; }
    }
}
