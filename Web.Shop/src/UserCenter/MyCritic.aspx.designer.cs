namespace Web.Shop.UserCenter
{
    public partial class MyCritic
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
