namespace VELTALIX.Shop.Web.Manage.Orders
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.Label lblOrderNum;
        protected global::System.Web.UI.WebControls.Label lblPrice;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.Label lblTel;
        protected global::System.Web.UI.WebControls.Label lblMobel;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
