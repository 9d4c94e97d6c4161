namespace Web.Shop
{
    public partial class ShopList
    {
        protected global::System.Web.UI.WebControls.Literal LiteralTitle;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Web.Shop.UserControls.PageTop PageTop;

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.Repeater rptShop;

        protected global::System.Web.UI.WebControls.Literal LiteralTips;

        protected global::Wuqi.Webdiyer.AspNetPager Pager;

        protected global::System.Web.UI.WebControls.Panel Panel2;

        protected global::System.Web.UI.WebControls.Repeater rptShop1;

        protected global::System.Web.UI.WebControls.Literal LiteralTip1;

        protected global::Wuqi.Webdiyer.AspNetPager Pager1;

        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
