namespace Web.Shop.UserCenter
{
    public partial class DeliveryAddress
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtDropDownListState;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtDropDownListCity;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtDropDownListCityState;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralAddList;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDA_UserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDA_AreaCodeInfo;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtPhone;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDA_Mobile;
        protected global::System.Web.UI.WebControls.ImageButton imgAdd;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
