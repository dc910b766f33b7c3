namespace Nortevo
{
    public partial class Imagenes
    {
        protected global::System.Web.UI.WebControls.TextBox txtBuscar;
    }
}
