/*
 * Serves a reports page that reads optional text, month and year filters from the query string and
 * exposes query methods for banners, categories, per-category reports and available years.
 * Page_Load sets the three filter fields, and GetReportes and GetCategorias read them, so those
 * queries see the filters only when called later in the same request. A static web method counts
 * downloads with its own context, and small helpers turn colors, dates and Drive ids into display
 * values.
 */
using Nortevo.Acceso_a_Datos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq.Expressions;
using System.Web.Services;

namespace Nortevo
{
    public partial class Reportes : System.Web.UI.Page
    {
        /// <summary>
        /// One context per page instance; the IQueryable results returned below stay tied to it
        /// until enumerated.
        /// </summary>
        private NortevoEntities db = new NortevoEntities();
        private string textoBusqueda = "";
        /// <summary>
        /// Zero, the default, means no month filter; the same holds for the year.
        /// </summary>
        private int mesBusqueda;
        private int anioBusqueda;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The fields are filled only on the first request; a postback gets a new page object
            // whose filters stay at their defaults.
            if (!IsPostBack)
            {
                if (Request.QueryString["textoBusqueda"] != null)
                {
                    textoBusqueda = Request.QueryString["textoBusqueda"];

                }
                if (Request.QueryString["mesBusqueda"] != null)
                {
                    // A value that is not numeric makes Convert.ToInt32 throw; an absent key
                    // leaves the field at zero.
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
            var resultado = db.Banner.Where(s => s.tipo_banner != "D");
            return resultado;
        }

        public IQueryable<Reporte> GetReportes(int idcategoria)
        {
            // Each later Where is chained, so all active filters must hold together: mesBusqueda 3
            // with anioBusqueda 2020 keeps only this category's reports dated March 2020.
            var resultado = db.Reporte.Where(s => s.id_categoria == idcategoria);

            if (!string.IsNullOrEmpty(textoBusqueda))
            {
                // Contains matches the text anywhere in either the title or the description.
                resultado = resultado.Where(s => s.id_categoria == idcategoria &&
                                                 (s.titulo_reporte.Contains(textoBusqueda) ||
                                                  s.descripcion_reporte.Contains(textoBusqueda)));
            }

            if (mesBusqueda != 0)
            {
                // Reports without a date never pass a month or year filter.
                resultado = resultado.Where(s => s.id_categoria == idcategoria &&
                                                     s.fecha_reporte.HasValue &&
                                                     s.fecha_reporte.Value.Month == mesBusqueda);
            }

            if (anioBusqueda != 0)
            {
                resultado = resultado.Where(s => s.id_categoria == idcategoria &&
                                                       s.fecha_reporte.HasValue &&
                                                       s.fecha_reporte.Value.Year == anioBusqueda);
            }




            return resultado;
        }
        public IQueryable<CategoriaReporte> GetCategorias()
        {
            // Categories start unfiltered and are narrowed only when some filter is active.
            var resultado = db.CategoriaReporte.AsQueryable();
            var reportes = db.Reporte.AsQueryable();

            if (!string.IsNullOrEmpty(textoBusqueda))
            {
                reportes = reportes.Where(report => report.titulo_reporte.Contains(textoBusqueda) ||
                                                    report.descripcion_reporte.Contains(textoBusqueda));
            }

            if (mesBusqueda != 0)
            {
                // The filters narrow the same reports, so one report must match them all, as in
                // GetReportes.
                reportes = reportes.Where(report => report.fecha_reporte.HasValue &&
                                                    report.fecha_reporte.Value.Month == mesBusqueda);
            }

            if (anioBusqueda != 0)
            {
                reportes = reportes.Where(report => report.fecha_reporte.HasValue &&
                                                    report.fecha_reporte.Value.Year == anioBusqueda);
            }

            if (!string.IsNullOrEmpty(textoBusqueda) || mesBusqueda != 0 || anioBusqueda != 0)
            {
                // A category is kept when at least one report in it passes every active filter;
                // with no filter, all categories are returned.
                resultado = resultado.Where(c => reportes.Any(report => report.id_categoria == c.id_categoria));
            }

            // ToList runs the query now, while the page's context is still open.
            return resultado.ToList().AsQueryable();
        }

        public List<int> GetAnios()
        {
            var reportesConFechaValida = db.Reporte.Where(r => r.fecha_reporte.HasValue);

            // Grouping by year yields each year once, sorted ascending, taken only from reports
            // that have a date.
            var anios = reportesConFechaValida
                        .GroupBy(r => r.fecha_reporte.Value.Year)
                        .OrderBy(g => g.Key)
                        .Select(g => g.Key)
                        .ToList();

            return anios;
        }

        /// <summary>
        /// Static methods cannot reach the page's instance context, so each call opens its own; the
        /// lock keeps two downloads at once from reading the same count.
        /// </summary>
        static private readonly object bloqueoDescargas = new object();
        [WebMethod]
        public static void ActualizarReporte(int idReporte)
        {
            lock (bloqueoDescargas)
            using (var dbAux = new NortevoEntities())
            {
                // An id with no matching report changes nothing.
                var reporte = dbAux.Reporte.FirstOrDefault(r => r.id_reporte == idReporte);

                if (reporte != null)
                {
                    reporte.numero_descargas = reporte.numero_descargas + 1;
                    dbAux.SaveChanges();
                }
            }
        }

        public string GetColor(int? idcolor)
        {

            // A null id returns the fixed fallback color without querying.
            if (idcolor.HasValue)
            {
                var consulta = db.Color.Where(s => s.id_color == idcolor);

                string color = consulta.FirstOrDefault().hexadecimal_color;

                return color;
            }
            return "#181848";

        }

        public string FormatFecha(DateTime? fecha)
        {
            if (fecha.HasValue)
            {
                // The month name follows the current thread culture, so 5 March 2021 shows the
                // month spelled in that culture's language.
                return fecha.Value.ToString("dd 'de' MMMM 'de' yyyy");
            }

            return "Fecha no disponible";
        }

        public string CargaDesdeDrive(string id)
        {
            // The id is appended to the URL as given, without encoding.
            return "https://drive.google.com/uc?id=" + id;

        }

    }
}
