namespace VELTALIX.Shop.Agents
{
    public partial class MCList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater rptptype;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
