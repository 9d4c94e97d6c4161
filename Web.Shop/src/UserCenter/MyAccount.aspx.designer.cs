namespace Web.Shop.UserCenter
{
    public partial class MyAccount
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralAcc;
        protected global::System.Web.UI.WebControls.Literal LiteralZhiYe;
        protected global::System.Web.UI.WebControls.Literal LiteralSex;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserMobile;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserTel;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserMail;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserBirthday;
        protected global::System.Web.UI.WebControls.ImageButton imgUpdate;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
