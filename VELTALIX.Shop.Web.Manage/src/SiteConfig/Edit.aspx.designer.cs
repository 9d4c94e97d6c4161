namespace VELTALIX.Shop.Web.Manage.SiteConfig
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.TextBox txtSiteDomian;
        protected global::System.Web.UI.WebControls.TextBox txtSiteTitle;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.TextBox txtFax;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtLogoPath;
        protected global::System.Web.UI.WebControls.TextBox txtMeteKey;
        protected global::System.Web.UI.WebControls.TextBox txtMeteInfo;
        protected global::System.Web.UI.WebControls.TextBox txtCopyRight;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
