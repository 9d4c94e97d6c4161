namespace Web.Shop.UserCenter
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCode;
        protected global::System.Web.UI.WebControls.ImageButton ibnLogin;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
