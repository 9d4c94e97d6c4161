namespace VELTALIX.Shop.Web.Manage.PowerToRoles
{
    public partial class Add
    {
        protected global::System.Web.UI.WebControls.TextBox txtRolesID;

        protected global::System.Web.UI.WebControls.TextBox txtPowerID;

        protected global::System.Web.UI.WebControls.TextBox txtResourceId;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
