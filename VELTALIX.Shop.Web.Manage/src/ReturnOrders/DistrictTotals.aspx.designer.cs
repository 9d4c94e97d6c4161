namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    public partial class DistrictTotals
    {
        protected global::DeathWebControls.Calendar calstartDate;
        protected global::DeathWebControls.Calendar calstopDate;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Repeater rptSpreads;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
