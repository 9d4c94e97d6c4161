namespace Web.Shop.UserCenter
{
    public partial class SetPwd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPwd;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPwdQ;
        protected global::System.Web.UI.WebControls.ImageButton imgUpdatePwd;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
