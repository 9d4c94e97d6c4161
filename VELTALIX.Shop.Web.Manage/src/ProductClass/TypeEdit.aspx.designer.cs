namespace VELTALIX.Shop.Web.Manage.ProductClass
{
    public partial class TypeEdit
    {
        protected global::System.Web.UI.WebControls.TextBox txtName;
    }
}
