namespace VELTALIX.Shop.Web.Manage.merchant
{
    public partial class LoginName
    {
        protected global::System.Web.UI.WebControls.Label lblMcName;

        protected global::System.Web.UI.WebControls.Label lblMcLevel;

        protected global::System.Web.UI.WebControls.TextBox txName;

        protected global::System.Web.UI.WebControls.TextBox txPassword;

        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
