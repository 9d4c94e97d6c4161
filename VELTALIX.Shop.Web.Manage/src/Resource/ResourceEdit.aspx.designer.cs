namespace VELTALIX.Shop.Web.Manage.Resource
{
    public partial class ResourceEdit
    {
        protected global::System.Web.UI.WebControls.TextBox txName;
        protected global::System.Web.UI.WebControls.TextBox txLinkUrl;
        protected global::System.Web.UI.WebControls.DropDownList ddlModLinkCatalogs;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
