namespace VELTALIX.Shop.Web.Manage.ReturnBonusOrders
{
    public partial class ReturnBonus
    {
        protected global::DeathWebControls.Calendar calCreatDate;
        protected global::DeathWebControls.Calendar calOperateDate;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Repeater rptBonus;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
