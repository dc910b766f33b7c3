/*
 * Lists repository images filtered by search text, month and year taken from the query string.
 * Page_Load fills the filter fields only on the first request, and CargaImagenes reads them to
 * narrow its query, so Page_Load must run before it. On a postback the fields keep their defaults
 * and no filter applies. The other methods return banners, the distinct publication years, Drive
 * links and formatted dates, all through one shared entity context.
 */
using Nortevo.Acceso_a_Datos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Nortevo
{
    public partial class Imagenes : System.Web.UI.Page
    {
        NortevoEntities db = new NortevoEntities();
        private string textoBusqueda = "";
        public int pagina = 1;
        private int mesBusqueda;
        private int anioBusqueda;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // obtener la página actual de la consulta
                if (Request.QueryString["page"] != null)
                {
                    // Convert.ToInt32 throws on a non-numeric value such as "abc". A missing value
                    // keeps the page at 1.
                    pagina = Convert.ToInt32(Request.QueryString["page"]);
                }

                // obtener el texto de búsqueda actual de la consulta
                if (Request.QueryString["textoBusqueda"] != null)
                {
                    textoBusqueda = Request.QueryString["textoBusqueda"];
                }
                if (Request.QueryString["mesBusqueda"] != null)
                {
                    mesBusqueda = Convert.ToInt32(Request.QueryString["mesBusqueda"]);
                }

                if (Request.QueryString["anioBusqueda"] != null)
                {
                    anioBusqueda = Convert.ToInt32(Request.QueryString["anioBusqueda"]);
                }
            }
        }
        public IQueryable<Banner> BannerObservatorio()
        {
            var consulta = from s in db.Banner where s.tipo_banner != "D" select s;
            return consulta;
        }
        public IQueryable<RepoImagen> CargaImagenes()
        {
            var consulta = db.RepoImagen.AsQueryable();
            // filtrar por el texto de búsqueda actual
            if (!string.IsNullOrEmpty(textoBusqueda))
            {
                consulta = consulta.Where(s => s.titulo_imagen.Contains(textoBusqueda) || s.descripcion_imagen.Contains(textoBusqueda));
            }
            // Zero means "no filter" for both month and year, and the two filters are independent.
            // For example, mesBusqueda=3 alone matches March of any year. All filters combine with
            // AND.
            if (mesBusqueda != 0)
            {
                consulta = consulta.Where(s => s.fecha_publicacion != null && s.fecha_publicacion.Value.Month == mesBusqueda);
            }
            if (anioBusqueda != 0)
            {
                consulta = consulta.Where(s => s.fecha_publicacion != null && s.fecha_publicacion.Value.Year == anioBusqueda);
            }
            // ToList runs the query while the filter fields still hold their values. The result is
            // an in-memory list wrapped as a queryable.
            return consulta.ToList().AsQueryable();
        }
        public List<int> GetAnios()
        {
            // Only dated images count, and grouping removes repeats. For example, publication
            // years 2021, 2023 and 2021 give [2021, 2023].
            List<int> anios = db.RepoImagen
                                    .Where(r => r.fecha_publicacion.HasValue)
                                    .GroupBy(r => r.fecha_publicacion.Value.Year)
                                    .OrderBy(g => g.Key)
                                    .Select(g => g.Key)
                                    .ToList();
            return anios;
        }
        public string CargaDesdeDrive(string id)
        {
            return "https://drive.google.com/uc?id=" + id;
        }
        public string FormatoFecha(DateTime? fecha)
        {
            if (fecha.HasValue)
            {
                // MMMM writes the month name in the current thread culture, and the quoted "de" is
                // literal text. A null date gives the fixed fallback text instead.
                return fecha.Value.ToString("dd 'de' MMMM 'de' yyyy");
            }
            return "Fecha no disponible";
        }
    }
}
