/*
 * Runs a price-quote form. The user picks a category, then a service, then one value for each cost
 * variable of that service, and the page adds up a stored-procedure price for every pick. Category
 * and service sit in declared dropdowns, while the variable dropdowns are built in code on every
 * request. Picks live in ViewState as value/variable pairs and are reset when the category or
 * service changes. Before pricing, the calculate button checks that the number of picks matches
 * the service's variable count.
 */
using Nortevo.Acceso_a_Datos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Nortevo
{
    public partial class Servicios : System.Web.UI.Page
    {
        /// <summary>
        /// A fresh context is made for each request, since ASP.NET creates a new page object per
        /// request.
        /// </summary>
        NortevoEntities db = new NortevoEntities();

        /// <summary>
        /// Picks made so far, each an int[2] of {id_valor, id_variable}, with at most one entry per
        /// variable; the list lives in ViewState and is created empty on first read.
        /// </summary>
        private List<int[]> ValoresPanelVariable
        {
            get
            {
                if (ViewState["ValoresPanelVariable"] == null)
                {
                    ViewState["ValoresPanelVariable"] = new List<int[]>();
                }
                return (List<int[]>)ViewState["ValoresPanelVariable"];
            }
            set { ViewState["ValoresPanelVariable"] = value; }
        }
        /// <summary>
        /// The number of cost variables of the selected service; the calculation compares this
        /// count with the picks made.
        /// </summary>
        private int cantidadVariables
        {
            // Stored under the ViewState key "servicio" and read as 0 until a service is chosen.
            get
            {
                if (ViewState["servicio"] == null)
                {
                    ViewState["servicio"] = 0;
                }
                return (int)ViewState["servicio"];
            }
            set { ViewState["servicio"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            // Categories are bound only on the first request; on postbacks the dropdown keeps its
            // items through ViewState.
            if (!IsPostBack)
            {
                CargarCategorias();
                ValoresPanelVariable = new List<int[]>();
                cantidadVariables = 0;
            }
            // Runs on every request, before control events fire, because dynamically added
            // dropdowns must exist again with the same IDs for their posted values and change
            // events to be restored.
            CargarVariables();
            // Handler subscriptions aren't persisted between requests, so they are attached again
            // each time.
            ddlCategoriaServicio.SelectedIndexChanged += ddlCategoriaServicio_SelectedIndexChanged;
            ddlServicio.SelectedIndexChanged += ddlServicio_SelectedIndexChanged;
        }
        public IQueryable<Banner> BannerObservatorio()
        {
            // A deferred query of banners whose tipo_banner isn't "D"; it runs only when a caller
            // enumerates it.
            var banner = db.Banner.Where(s => s.tipo_banner != "D");
            return banner;
        }

        public IQueryable<CategoriaServicio> GetCategoria()
        {
            var query = db.CategoriaServicio;
            return query;
        }

        public IQueryable<Servicio> GetServicio(int idcategoria)
        {
            var query = db.Servicio.Where(s => s.id_categoria == idcategoria);
            return query;
        }

        protected void CargarCategorias()
        {
            // Only categories that hold a service with estadocalcu_servicio "A" are listed, so
            // each listed category yields at least one service below.
            var query = db.CategoriaServicio.Where(cs => cs.Servicio.Any(s => s.estadocalcu_servicio.Equals("A"))).Distinct().ToList();
            ddlCategoriaServicio.DataSource = query;
            ddlCategoriaServicio.DataTextField = "nombre_categoria";
            ddlCategoriaServicio.DataValueField = "id_categoria";
            ddlCategoriaServicio.DataBind();

            // The placeholder with value "0" is inserted after binding, because DataBind replaces
            // the list's items.
            ddlCategoriaServicio.Items.Insert(0, new ListItem("Seleccione una opción", "0"));
        }
        protected void ddlCategoriaServicio_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idCategoria = Convert.ToInt32(ddlCategoriaServicio.SelectedValue);
            var query = db.Servicio.Where(s => s.estadocalcu_servicio.Equals("A") && s.id_categoria == idCategoria);
            ddlServicio.DataSource = query.ToList();
            ddlServicio.DataTextField = "nombre_servicio";
            ddlServicio.DataValueField = "id_servicio";
            ddlServicio.DataBind();

            ddlServicio.Items.Insert(0, new ListItem("Seleccione una opción", "0"));
            // Changing category leaves no service selected, so the previous service's picks and
            // variables go too.
            cantidadVariables = 0;
            ValoresPanelVariable = new List<int[]>();
            CargarVariables();
            UpdatePanel1.Update();
        }

        protected void ddlServicio_SelectedIndexChanged(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(ddlServicio.SelectedValue);
            // This count is what the calculate button compares with the picks; for example, a
            // service with four variables needs four picks.
            cantidadVariables = db.VariableDeCosto.Where(s => s.id_servicio == id).Count();
            ValoresPanelVariable = new List<int[]>();
            CargarVariables();

        }

        protected void CargarVariables()
        {
            // Reads the already-posted selection, so on a service change the dropdowns match the
            // new service even before its handler runs.
            int idServicio = Convert.ToInt32(ddlServicio.SelectedValue);
            var query = db.VariableDeCosto.Where(s => s.id_servicio == idServicio);
            // Clears the panel first, so that the second call during a category or service change
            // doesn't duplicate the dropdowns.
            UpdatePanelVariables.Controls.Clear();
            // Each row holds three columns; for example, five variables give one row of three and
            // one row of two.
            int variablesPorFila = 3;
            int contador = 0;
            foreach (var variable in query)
            {
                if (contador % variablesPorFila == 0)
                {
                    HtmlGenericControl fila = new HtmlGenericControl("div");
                    fila.Attributes["class"] = "row";
                    UpdatePanelVariables.Controls.Add(fila);
                }
                HtmlGenericControl divCol = new HtmlGenericControl("div");
                divCol.Attributes["class"] = "col-sm py-2";
                divCol.Style["text-align"] = "start";
                Label label = new Label();
                label.Text = variable.nombre_variable;
                label.CssClass = "form-label";
                divCol.Controls.Add(label);
                DropDownList ddlVariable = new DropDownList();
                ddlVariable.CssClass = "form-select";
                // The ID embeds the variable id, which ObtenerIdVariableDesdeDropDownList reads
                // back, and it stays the same across requests so the posted choice maps to the
                // rebuilt control.
                ddlVariable.ID = "ddlVariable_" + variable.id_variable.ToString();
                ddlVariable.AutoPostBack = true; // Habilitar AutoPostBack
                ddlVariable.SelectedIndexChanged += new EventHandler(ddlVariable_SelectedIndexChanged);
                ddlVariable.Attributes["data-variable-id"] = variable.id_variable.ToString(); // Almacenar el ID de la variable
                var values = db.ValorDeVariable.Where(s => s.id_variable == variable.id_variable);
                ddlVariable.DataSource = values.ToList();
                ddlVariable.DataTextField = "nombre_valor";
                ddlVariable.DataValueField = "id_valor";
                ddlVariable.DataBind();
                ddlVariable.Items.Insert(0, new ListItem("Seleccione una opción", "0"));
                divCol.Controls.Add(ddlVariable);
                // The last control in the panel is always the newest row, because only row divs
                // are added to the panel directly.
                UpdatePanelVariables.Controls[UpdatePanelVariables.Controls.Count - 1].Controls.Add(divCol);
                contador++;
            }
            // Pads the last row with empty columns: with five variables, 5 % 3 = 2, so one empty
            // column keeps the row at three cells.
            int columnasFaltantes = contador % variablesPorFila;
            if (columnasFaltantes > 0)
            {
                int columnasVacias = variablesPorFila - columnasFaltantes;
                for (int i = 0; i < columnasVacias; i++)
                {
                    HtmlGenericControl divColVacio = new HtmlGenericControl("div");
                    divColVacio.Attributes["class"] = "col-sm py-2";
                    UpdatePanelVariables.Controls[UpdatePanelVariables.Controls.Count - 1].Controls.Add(divColVacio);
                }
            }
            UpdatePanel1.Update();
        }
        /// <summary>
        /// Keeps ValoresPanelVariable in step with one variable dropdown. A non-zero choice
        /// overwrites that variable's pair, the placeholder removes it, and a variable with no pair
        /// gets one appended. For example, choosing 7 for variable 3 adds {7, 3}, choosing 9 then
        /// makes it {9, 3}, and the placeholder removes it.
        /// </summary>
        private void ddlVariable_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlVariable = (DropDownList)sender;
            int idVariable = ObtenerIdVariableDesdeDropDownList(ddlVariable);
            int valor = Convert.ToInt32(ddlVariable.SelectedValue);
            bool existeValor = false;
            foreach (var valores in ValoresPanelVariable)
            {
                if (valores[1] == idVariable && valor != 0)
                {
                    valores[0] = valor;
                    existeValor = true;
                    break;
                }
                else if (valores[1] == idVariable && valor == 0)
                {
                    // Leaving the loop right after Remove stops the enumerator from advancing over
                    // a changed list, which would throw.
                    ValoresPanelVariable.Remove(valores);
                    existeValor = true;
                    break;
                }


            }
            if (!existeValor)
            {
                int[] nuevoValor = { valor, idVariable };
                ValoresPanelVariable.Add(nuevoValor);
            }


        }
        private int ObtenerIdVariableDesdeDropDownList(DropDownList ddlVariable)
        {
            // Takes the text after the first underscore: "ddlVariable_12" gives 12.
            string[] partes = ddlVariable.ID.Split('_');
            return Convert.ToInt32(partes[1]);
        }
        protected void btnCalcular_Click(object sender, EventArgs e)
        {

            decimal precioReferencial = 0;
            // Each variable has at most one pair, so equal counts mean every variable is chosen; a
            // service with zero variables never gets a quote.
            if (ValoresPanelVariable.Count == cantidadVariables && ValoresPanelVariable.Count != 0)
            {
                foreach (var valor in ValoresPanelVariable)
                {

                    var valorParam = new System.Data.SqlClient.SqlParameter("@id_valor", valor[0]);
                    var variableParam = new System.Data.SqlClient.SqlParameter("@id_variable", valor[1]);
                    // Calls the procedure through raw SQL to read its decimal result;
                    // FirstOrDefault gives 0 when no row returns. For example, results of 120.50
                    // and 80 sum to 200.50.
                    decimal nuevovalor = db.Database.SqlQuery<decimal>("EXEC CalcularValor @id_valor, @id_variable", valorParam, variableParam).FirstOrDefault();

                    precioReferencial += nuevovalor;

                }
                // The service is found through the first pick's variable, since every pick comes
                // from the current service's dropdowns.
                int idVariable = ValoresPanelVariable[0][1];
                int? idservicio = db.VariableDeCosto.Where(s => s.id_variable == idVariable).Select(s => s.id_servicio).FirstOrDefault();
                string urlficha = db.Servicio.Where(s => s.id_servicio == idservicio).Select(s => s.urlficha_servicio).FirstOrDefault();

                // {0:C2} formats the sum as the current culture's currency with two decimals. The
                // Label writes its Text unencoded, so the anchor renders as a link.
                lblResultado.Text = string.Format("El precio referencial es de {0:C2} ; Conoce el servicio con más detalle <a href='{1}'>aquí</a>", precioReferencial, CargaDesdeDrive(urlficha));
                lblResultado.ForeColor = System.Drawing.Color.Black;
                lblResultado.Visible = true;
                lblResultado.Font.Size = FontUnit.Point(14);
            }
            else
            {
                lblResultado.Text = "Todos los campos tienen que estar seleccionados para calcular";
                lblResultado.ForeColor = System.Drawing.Color.Red;
                lblResultado.Visible = true;
                lblResultado.Font.Size = FontUnit.Point(14);
            }
            UpdatePanel1.Update();
        }
        public string CargaDesdeDrive(string id)
        {
            // Appends the fact-sheet id to a fixed Google Drive download address.
            return "https://drive.google.com/uc?id=" + id;
        }
        protected void btnLimpiar_Click(object sender, EventArgs e)
        {
            // Reloads the same URL as a plain GET, so IsPostBack is false and the picks, the
            // variable count and the dropdowns all start over.
            Response.Redirect(Request.RawUrl);
        }


    }
}
