namespace VELTALIX.Shop.Web.Manage.Orders
{
    public partial class AgentOrderList
    {
        protected global::System.Web.UI.WebControls.TextBox txOrder;

        protected global::DeathWebControls.Calendar calStart;

        protected global::DeathWebControls.Calendar calStop;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Repeater rptOrders;

        protected global::Wuqi.Webdiyer.AspNetPager pager;

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.Repeater rptOrderDetails;
    }
}
