namespace VELTALIX.Shop.Web.Manage.ReturnBonusOrders
{
    public partial class DailyDividendsByDay
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtKey;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Repeater rptDayBouns;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
