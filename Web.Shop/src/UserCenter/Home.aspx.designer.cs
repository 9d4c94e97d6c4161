namespace Web.Shop.UserCenter
{
    public partial class Home
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Web.Shop.UserControls.PageTop PageTop;

        protected global::System.Web.UI.WebControls.Literal LiteralUserName;

        protected global::System.Web.UI.WebControls.Literal LiteralMsgCount;

        protected global::System.Web.UI.WebControls.Literal LiteralMemberNO;

        protected global::System.Web.UI.WebControls.Literal LiteralBalance;

        protected global::System.Web.UI.WebControls.Literal LiteralTotalSum;

        protected global::System.Web.UI.WebControls.Literal LiteralTotal;

        protected global::System.Web.UI.WebControls.Literal LiteralUsed;

        protected global::System.Web.UI.WebControls.Literal LiteralEndLoginTime;

        protected global::System.Web.UI.WebControls.Literal LiteralNoOrder;

        protected global::System.Web.UI.WebControls.Literal LiteralOrderSearch;

        protected global::System.Web.UI.WebControls.Literal LiteralOrderList;

        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
