namespace VELTALIX.Shop.Web.Manage
{
    public partial class AdminTop
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater rptModLinks;
    }
}
