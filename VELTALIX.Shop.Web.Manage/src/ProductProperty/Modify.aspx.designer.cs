namespace VELTALIX.Shop.Web.Manage.ProductProperty
{
    public partial class Modify
    {
        protected global::System.Web.UI.WebControls.Label lblid;

        protected global::System.Web.UI.WebControls.TextBox txtcid;

        protected global::System.Web.UI.WebControls.TextBox txtfiled;

        protected global::System.Web.UI.WebControls.TextBox txtdatavalue;

        protected global::System.Web.UI.WebControls.TextBox txttype;

        protected global::System.Web.UI.WebControls.TextBox txtisrequire;

        protected global::System.Web.UI.WebControls.TextBox txtsort;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
