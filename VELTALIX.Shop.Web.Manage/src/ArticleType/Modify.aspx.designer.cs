namespace VELTALIX.Shop.Web.Manage.ArticleType
{
    public partial class Modify
    {
        protected global::System.Web.UI.WebControls.Label lblID;
        protected global::System.Web.UI.WebControls.TextBox txtTypeName;
        protected global::System.Web.UI.WebControls.TextBox txtParentID;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
