namespace VELTALIX.Shop.Web.Manage.ProductUnit
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtSortNum;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
