namespace VELTALIX.Shop.Agents
{
    public partial class OrderList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater rptOrders;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Repeater rptOrderDetails;
    }
}
