/*
 * Master page that keeps one context per request and exposes a deferred query of banners whose
 * titulo_banner isn't "P".
 */
using Nortevo.Acceso_a_Datos;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Nortevo
{
    public partial class Site : System.Web.UI.MasterPage
    {
        NortevoEntities db = new NortevoEntities();
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            // Unload comes after rendering, so the banner query must be enumerated before this
            // call disposes the context.
            db.Dispose();
        }

        public IQueryable<Banner> BannerObservatorio()
        {
            var banner = db.Banner.Where(s => s.titulo_banner != "P");
            return banner;
        }
    }
}
