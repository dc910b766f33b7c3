/*
 * Serves the course catalogue page: Page_Load takes a search term from the query string on the
 * first request only, and the category and course queries narrow their results by it. The field
 * starts empty on each request, so on a postback the lists come back unfiltered. Banners,
 * per-course tools and Drive links ignore the term.
 */
using Nortevo.Acceso_a_Datos;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Nortevo
{
    public partial class DataAcademy : System.Web.UI.Page
    {
        NortevoEntities db = new NortevoEntities();
        private string textoBusqueda = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && Request.QueryString["textoBusqueda"] != null)
            {
                textoBusqueda = Request.QueryString["textoBusqueda"];
            }
        }

        public IQueryable<Banner> BannerDataAcademy()

        {
            // Keeps every banner whose tipo_banner is anything other than "P".
            var Banners = db.Banner.Where(s => s.tipo_banner != "P");
            return Banners;
        }

        public IQueryable<CategoriaCurso> GetCategorias()
        {
       
            // With a term, a category is kept only if at least one of its courses has the term in
            // its title or description. ToList runs the query at once, and AsQueryable wraps the
            // in-memory list.
            if (!string.IsNullOrEmpty(textoBusqueda))
            {
                var categorias = db.CategoriaCurso
             .Where(c => c.Curso.Any(curso => curso.id_categoria == c.id_categoria && (curso.titulo_curso.Contains(textoBusqueda) || curso.descripcion_curso.Contains(textoBusqueda))))
             .ToList();
                return categorias.AsQueryable();
            }

            var Categorias = db.CategoriaCurso;
            return Categorias;
        }

        public IQueryable<Curso> GetCurso(int idcategoria)
        {
            // Uses the same title-or-description test as GetCategorias, limited to one category,
            // so each listed category shows just its matching courses.
            if (!string.IsNullOrEmpty(textoBusqueda))
            {

                var cursosEncontrados = db.Curso
               .Where(s => s.id_categoria == idcategoria &&
               (s.titulo_curso.Contains(textoBusqueda) || s.descripcion_curso.Contains(textoBusqueda))
               );
                return cursosEncontrados;
            }

            var cursos = db.Curso.Where(s => s.id_categoria == idcategoria);
            return cursos;
        }

        public IQueryable<HerramientaCurso> GetHerramientasCurso(int idCurso)
        {
            var HerramientaCurso = db.HerramientaCurso.Where(s => s.id_curso == idCurso);
            return HerramientaCurso;
        }

        public string CargaDesdeDrive(string id)
        {
            // The id is placed into the query string as given, without URL encoding.
            return $"https://drive.google.com/uc?id={id}";
        }

     
    }
}
