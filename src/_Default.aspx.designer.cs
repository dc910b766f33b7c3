namespace Nortevo
{
    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.TextBox txtnombre;

        protected global::System.Web.UI.WebControls.TextBox txtemail;

        protected global::System.Web.UI.WebControls.TextBox txtmessage;

        protected global::System.Web.UI.WebControls.Button btnEnviaCorreo;
    }
}
