namespace VELTALIX.Shop.Web.Manage.AreaDetailCN
{
    public partial class Add
    {
        protected global::System.Web.UI.WebControls.TextBox txtAreaCode;

        protected global::System.Web.UI.WebControls.TextBox txtAreaName;

        protected global::System.Web.UI.WebControls.TextBox txtParentCode;

        protected global::System.Web.UI.WebControls.TextBox txtQuickCode;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
