namespace VELTALIX.Shop.Web.Manage.CommentInfo
{
    public partial class List
    {
        protected global::System.Web.UI.WebControls.TextBox txtKeyword;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.GridView gridView;
    }
}
