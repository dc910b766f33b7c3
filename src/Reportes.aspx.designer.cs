namespace Nortevo
{
    public partial class Reportes
    {
        protected global::System.Web.UI.WebControls.TextBox txtBuscar;
    }
}
