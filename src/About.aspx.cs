/*
 * Sends visitors to a PDF copy of a CV and supplies data for the page. On the first request, a
 * ruta query value that parses as an absolute docs.google.com address is rewritten into its PDF
 * export link, and the browser is redirected there. Any other value lets the page render as usual.
 * The public methods share one entity context and return banners, collaborators, service
 * categories with their icons, and direct Drive links built from file ids.
 */
using Nortevo.Acceso_a_Datos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace Nortevo
{
    public partial class About : System.Web.UI.Page
    {
        NortevoEntities db = new NortevoEntities();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string rutaGoogleDocs = Request.QueryString["ruta"];
                // Only a Google Docs address is followed, so the link can't send the visitor elsewhere.
                if (Uri.TryCreate(rutaGoogleDocs, UriKind.Absolute, out Uri urlCv) && urlCv.Host == "docs.google.com")
                {
                    Response.Clear();
                    Response.ContentType = "application/pdf";
                    Response.AddHeader("Content-Disposition", "attachment; filename=CV.pdf");
                    // Passing false stops Redirect from aborting the thread; CompleteRequest then
                    // ends the request without running the rest of the page.
                    Response.Redirect(ObtenerURLDescargaGoogleDocs(rutaGoogleDocs), false);
                    this.Context.ApplicationInstance.CompleteRequest();
                }
            }
        }
        public IQueryable<Banner> BannerObservatorio()
        {
            // The query is deferred, so it runs against the database only when the result is
            // enumerated.
            var consulta = from s in db.Banner where s.tipo_banner != "D" select s;
            return consulta;
        }
        private string ObtenerURLDescargaGoogleDocs(string urlVisualizacion)
        {
            // For example, ".../document/d/X/edit" becomes ".../document/d/X/export?format=pdf". A
            // link without "/edit" is returned unchanged, and every "/edit" in the link is
            // replaced.
            string urlDescarga = urlVisualizacion.Replace("/edit", "/export?format=pdf");
            return urlDescarga;
        }
        public IQueryable<Colaborador> CargaColaborador()
        {
            var consulta =   from c in db.Colaborador
                             select c;
            return consulta;
        }
        public List<CategoriaConIcono> CargaCategoriaServicios()
        {
            // This is an inner join. A category with no icon row is dropped, and a category with
            // two icon rows appears twice. ToList runs the query here.
            var consulta = from categoria in db.CategoriaServicio
                           join icono in db.IconoCategoriServicio on categoria.id_categoria equals icono.id_categoria
                           orderby categoria.id_categoria
                           select new CategoriaConIcono
                           {
                               Categoria = categoria,
                               icono = icono.class_icono
                           };
            return consulta.ToList();
        }
        public class CategoriaConIcono
        {
            public CategoriaServicio Categoria { get; set; }
            public string icono { get; set; }
        }
        public string CargaDesdeDrive(string id)
        {
            return "https://drive.google.com/uc?id=" + id;
        }
    }
}
