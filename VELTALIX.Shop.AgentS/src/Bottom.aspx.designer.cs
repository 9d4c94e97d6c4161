namespace VELTALIX.Shop.Agents
{
    public partial class Bottom
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
