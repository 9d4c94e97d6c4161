namespace VELTALIX.Shop.Web.Manage
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txUsername;

        protected global::System.Web.UI.WebControls.TextBox txPassword;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    }
}
