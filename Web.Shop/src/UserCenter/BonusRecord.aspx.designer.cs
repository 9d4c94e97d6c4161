namespace Web.Shop.UserCenter
{
    public partial class BonusRecord
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
