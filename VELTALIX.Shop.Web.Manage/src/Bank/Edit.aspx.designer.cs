namespace VELTALIX.Shop.Web.Manage.Bank
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.TextBox tbxName;
        protected global::System.Web.UI.WebControls.TextBox tbxCode;
        protected global::System.Web.UI.WebControls.TextBox tbxSysName;
        protected global::System.Web.UI.WebControls.TextBox tbxDailyLimit;
        protected global::System.Web.UI.WebControls.TextBox tbxSingleLimit;
        protected global::System.Web.UI.WebControls.TextBox tbxSortNum;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Textarea1;
        protected global::System.Web.UI.WebControls.TextBox txImageUrl;
        protected global::System.Web.UI.WebControls.TextBox tbxHomePage;
        protected global::System.Web.UI.WebControls.CheckBox chkIsEnable;
    }
}
