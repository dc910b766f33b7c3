/*
 * Backs the home page. Query methods supply banners, active dashboards, featured courses, and
 * service categories with their icons, and EnviaCorreo mails the contact form. All queries share
 * one entity context that Page_Unload disposes, so the returned IQueryable results must be
 * enumerated during rendering, before unload. The form handler builds an HTML body from the three
 * text boxes, sends it over SMTP and reports the outcome to the browser through a registered
 * startup script.
 */
using Nortevo.Acceso_a_Datos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Net;
using System.Data.Entity;
using System.Net.Http.Headers;

namespace Nortevo
{
    public partial class _Default : Page
    {
        NortevoEntities db = new NortevoEntities();

       /// <summary>
       /// Serves as the sender, the recipient and the SMTP user name, so each message goes from
       /// this account to itself.
       /// </summary>
       string email = "contacto@sitio.example";
       string password = "YOUR_SMTP_PASSWORD";
       string alias = "PortalContacto";
        protected void Page_Load(object sender, EventArgs e)
        {
         

        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            db.Dispose();
        }
        public IQueryable<Banner> BannerObservatorio()
        {
            var banners = db.Banner.Where(s => s.tipo_banner != "D");
            return banners;

        }
        public IQueryable<Dashboard> CargaDashboards()
        {
            // Only dashboards with estado_dashboard "A" are kept, in ascending prioridad, so lower
            // values come first.
            var dashboards = db.Dashboard
                          .Where(s => s.estado_dashboard == "A")
                          .OrderBy(s => s.prioridad);

            return dashboards;
        }
        public IQueryable<Curso> CargaCursos()
        {
            var cursos = db.Curso.Where(s => s.pagina_principal == "A");
            return cursos;

        }
        public class CategoriaConIcono
        {
            public CategoriaServicio Categoria { get; set; }
            public string UrlIcono { get; set; }
        }
        public List<CategoriaConIcono> CargaCategoriaServicios()
        {
            // The group join works as a left outer join. Every category appears once, with
            // UrlIcono null when it has no icon. When a category has several icons, FirstOrDefault
            // picks one with no ordering, so which one is not fixed. ToList runs the query while
            // the context is still open.
            var query = from categoria in db.CategoriaServicio
                        join icono in db.IconoCategoriServicio
                        on categoria.id_categoria equals icono.id_categoria into gj
                        orderby categoria.id_categoria
                        select new CategoriaConIcono
                        {
                            Categoria = categoria,
                            UrlIcono = gj.Select(i => i.url_icono).FirstOrDefault()
                        };
            return query.ToList();
        }

        public IQueryable<Servicio> CargaServicio(int idcategoria)
        {
            var Servicios = db.Servicio.Where(s => s.id_categoria == idcategoria);
            return Servicios;
        }

     
        public string CargaDesdeDrive(string id)
        {
            return $"https://drive.google.com/uc?id={id}";
        }
        protected void EnviaCorreo(object sender,EventArgs e)
        {
           
                StringBuilder texto = new StringBuilder();
            string asunto = "Asunto - PortalContacto";
            string estado = "";

            try
            {
                // The body is sent as HTML, so input is encoded; typed markup such as "<b>"
                // arrives as literal text.
                texto.Append("Mi nombre es: " + HttpUtility.HtmlEncode(txtnombre.Text.Trim()));
                texto.Append("<br><br>");
                texto.Append("Mi correo es: " + HttpUtility.HtmlEncode(txtemail.Text.Trim()));
                texto.Append("<br><br>");
                texto.Append("Te escribo por: " + HttpUtility.HtmlEncode(txtmessage.Text.Trim()));
                texto.Append("<br><br>");
                // Both placeholders format the same DateTime.Now value, so the date and time come
                // from one instant in server local time.
                texto.Append(string.Format("El correo ha sido enviado el dia {0:dd/MM/yyyy} a las {0:HH:mm:ss} Hrs: <br><br>", DateTime.Now));

                MailMessage mensaje = new MailMessage();
                mensaje.From = new MailAddress(email, alias);
                mensaje.To.Add(email);
                mensaje.Subject = asunto;
                mensaje.Body = texto.ToString();
                mensaje.IsBodyHtml = true;

                // Configuro el SMTP
                using (SmtpClient clienteSmtp = new SmtpClient(System.Web.Configuration.WebConfigurationManager.AppSettings["SmtpHost"] ?? "smtp.gmail.com"))
                {
                    // With EnableSsl on port 587, SmtpClient upgrades the connection through
                    // STARTTLS. UseDefaultCredentials is turned off so the explicit
                    // NetworkCredential is used.
                    clienteSmtp.Port = 587;
                    clienteSmtp.UseDefaultCredentials = false;
                    clienteSmtp.Credentials = new NetworkCredential(email, password);
                    clienteSmtp.EnableSsl = true;

                    // Se envia el mensaje
                    clienteSmtp.Send(mensaje);
                }
                // Se envio correctamente
                estado = "Exito";
                // Success and error both register under the key "script", but only one branch runs
                // per call. The fields are cleared only after a successful send, so after a
                // failure the visitor's text stays in the form.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "script", "MostrarAlertaExito();", true);
                txtnombre.Text = "";
                txtemail.Text = "";
                txtmessage.Text = "";

            }
            catch (Exception ex)
            {
                // The cause goes to the trace listeners; the visitor sees only the client-side alert.
                estado = "Error: " + ex;
                System.Diagnostics.Trace.TraceError(estado);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "script", "MostrarAlertaError();", true);
            }
        }
    }
}
