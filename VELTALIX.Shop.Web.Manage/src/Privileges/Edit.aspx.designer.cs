namespace VELTALIX.Shop.Web.Manage.Privileges
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlResourcesType;
        protected global::System.Web.UI.WebControls.DropDownList ddlResources;
        protected global::System.Web.UI.WebControls.DropDownList ddlOper;
        protected global::System.Web.UI.WebControls.TextBox txName;
        protected global::System.Web.UI.WebControls.TextBox txDescription;
    }
}
