namespace VELTALIX.Shop.Web.Manage.Products
{
    public partial class List
    {
        protected global::System.Web.UI.WebControls.TextBox txKeyword;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Repeater rptProducts;
        protected global::System.Web.UI.WebControls.LinkButton lnkDeleteSelecteds;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
