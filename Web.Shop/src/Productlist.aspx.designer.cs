namespace Web.Shop
{
    public partial class Productlist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralBrandList;
        protected global::System.Web.UI.WebControls.Literal LiteralTypeList;
        protected global::System.Web.UI.WebControls.Literal LitealAtt;
        protected global::System.Web.UI.WebControls.Literal LiteralNowTitle;
        protected global::System.Web.UI.WebControls.Literal LiteralMove;
        protected global::System.Web.UI.WebControls.Repeater rptProList;
        protected global::System.Web.UI.WebControls.Literal LiteralTips;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::System.Web.UI.WebControls.Literal LiteralNav;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
