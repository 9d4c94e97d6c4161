namespace VELTALIX.Shop.Agents
{
    public partial class PasswordEfit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txName;
        protected global::System.Web.UI.WebControls.TextBox txtpwd;
        protected global::System.Web.UI.WebControls.TextBox txtpwd2;
        protected global::System.Web.UI.WebControls.TextBox txtpwd3;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
