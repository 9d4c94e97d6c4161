namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    public partial class BonusOrders
    {
        protected global::System.Web.UI.WebControls.TextBox txAccount;
        protected global::DeathWebControls.Calendar calCreatDate;
        protected global::DeathWebControls.Calendar calOperateDate;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::DeathWebControls.Calendar Calendar1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Repeater rptOrders;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
