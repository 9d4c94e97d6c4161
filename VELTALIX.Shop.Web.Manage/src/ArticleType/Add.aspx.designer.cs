namespace VELTALIX.Shop.Web.Manage.ArticleType
{
    public partial class Add
    {
        protected global::System.Web.UI.WebControls.TextBox txtTypeName;
        protected global::System.Web.UI.WebControls.TextBox txtParentID;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
