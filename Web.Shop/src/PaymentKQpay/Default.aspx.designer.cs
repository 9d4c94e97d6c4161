namespace Web.Shop.PaymentKQpay
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.RadioButtonList rblBnakList;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSubmit;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
