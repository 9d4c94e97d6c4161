namespace VELTALIX.Shop.Web.Manage.Operation
{
    public partial class Modify
    {
        protected global::System.Web.UI.WebControls.Label lblid;

        protected global::System.Web.UI.WebControls.TextBox txtCode;

        protected global::System.Web.UI.WebControls.TextBox txtOpName;

        protected global::System.Web.UI.WebControls.TextBox txtnote;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
