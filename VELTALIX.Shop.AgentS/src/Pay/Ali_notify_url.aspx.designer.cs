namespace VELTALIX.Shop.AgentS.Pay
{
    public partial class Ali_notify_url
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
