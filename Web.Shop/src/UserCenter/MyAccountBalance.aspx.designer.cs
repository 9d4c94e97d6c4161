namespace Web.Shop.UserCenter
{
    public partial class MyAccountBalance
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Web.Shop.UserControls.PageTop PageTop;

        protected global::System.Web.UI.WebControls.Literal LitealYuE;

        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
