namespace Nortevo
{
    public partial class DataAcademy
    {
        protected global::System.Web.UI.WebControls.TextBox txtBuscar;
    }
}
