namespace VELTALIX.Shop.Web.Manage.ProductUnit
{
    public partial class List
    {
        protected global::System.Web.UI.WebControls.Repeater rptpu;
        protected global::System.Web.UI.WebControls.LinkButton lnkDeleteSelecteds;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
