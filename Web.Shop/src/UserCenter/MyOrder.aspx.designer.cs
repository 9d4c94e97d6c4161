namespace Web.Shop.UserCenter
{
    public partial class MyOrder
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Web.Shop.UserControls.PageTop PageTop;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtKey;

        protected global::System.Web.UI.WebControls.ImageButton imgorderSearch;

        protected global::System.Web.UI.WebControls.Literal LiteralOrderList;

        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
