namespace VELTALIX.Shop.Agents
{
    public partial class ReturnSpread
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::DeathWebControls.Calendar calCreatDate;
        protected global::DeathWebControls.Calendar calOperateDate;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Repeater rptOrders;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
