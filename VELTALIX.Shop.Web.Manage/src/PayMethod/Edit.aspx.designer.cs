namespace VELTALIX.Shop.Web.Manage.PayMethod
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.TextBox tbxName;
        protected global::System.Web.UI.WebControls.TextBox tbxSysName;
        protected global::System.Web.UI.WebControls.TextBox txtUID;
        protected global::System.Web.UI.WebControls.TextBox tbxAccount;
        protected global::System.Web.UI.WebControls.TextBox tbxCertKey;
        protected global::System.Web.UI.WebControls.TextBox tbxServerUrl;
        protected global::System.Web.UI.WebControls.TextBox tbxReturnUrl;
        protected global::System.Web.UI.WebControls.TextBox tbxNotifyUrl;
        protected global::System.Web.UI.WebControls.TextBox tbxCharset;
        protected global::System.Web.UI.WebControls.CheckBox chkIsEnable;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
