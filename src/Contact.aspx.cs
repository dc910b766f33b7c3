using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Http;
using Nortevo.Acceso_a_Datos;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Nortevo
{
    public partial class Contact : System.Web.UI.Page
    {
        NortevoEntities db = new NortevoEntities();
        public dynamic apiCepal;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Run on the thread pool and waited for, so the page renders after the call has ended.
            Task.Run(() => getApiCepal()).Wait();
        }

        public IQueryable<Banner> BannerObservatorio()
        {
            // Banners of type "D" are excluded; every other type, including null, is kept.
            var banners = db.Banner.Where(s => s.tipo_banner != "D");
            return banners;
        }
        public string CargaDesdeDrive(string id)
        {
            return $"https://drive.google.com/uc?id={id}";
        }

        /// <summary>
        /// Leaves apiCepal as the "children" list under "body" of the thematic tree, or null when
        /// the request fails. Failures are written into the response, not thrown.
        /// </summary>
        public async Task getApiCepal()
        {
            string apiUrl = System.Web.Configuration.WebConfigurationManager.AppSettings["CepalstatApi"] ?? "https://api-cepalstat.cepal.org/cepalstat/api/v1/thematic-tree?lang=es";

            HttpClient client = new HttpClient();
            dynamic currentLevel = null;
            try
            {
                // Realiza la solicitud GET a la API
                HttpResponseMessage response = await client.GetAsync(apiUrl);

                // Comprueba si la solicitud fue exitosa
                if (response.IsSuccessStatusCode)
                {
                    // Lee el cuerpo de la respuesta como una cadena
                    string jsonResponse = await response.Content.ReadAsStringAsync();

                    // Deserializa la respuesta JSON a la estructura DOM
                    var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // Deserializing to dynamic gives nested dictionaries and arrays, so the path
                    // below fails with an exception if "body" or "children" is missing.
                    dynamic data = serializer.Deserialize<dynamic>(jsonResponse);

                    // Navega hasta el nivel profundo deseado
                    currentLevel = data["body"]["children"];
                }
                else
                {
                    // Si la respuesta no fue exitosa, muestra el código de estado
                    Response.Write("Error al hacer la solicitud: " + response.StatusCode);
                }
            }
            catch (Exception error)
            {
                // Captura cualquier error que pueda ocurrir durante el proceso
                Response.Write("Error: " + error.Message);
            }
            finally
            {
                // Libera los recursos
                client.Dispose();
            }
            // This runs after the finally block, so a failed request or parse still overwrites
            // apiCepal with null.
            apiCepal = currentLevel;
        }
    }
}
