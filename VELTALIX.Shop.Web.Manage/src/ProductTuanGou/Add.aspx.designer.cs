namespace VELTALIX.Shop.Web.Manage.ProductTuanGou
{
    public partial class Add
    {
        protected global::System.Web.UI.WebControls.TextBox txtproductid;
        protected global::System.Web.UI.WebControls.TextBox txtproductName;
        protected global::System.Web.UI.WebControls.TextBox txtstartime;
        protected global::System.Web.UI.WebControls.TextBox txtendtime;
        protected global::System.Web.UI.WebControls.TextBox txtdeposit;
        protected global::System.Web.UI.WebControls.TextBox txtcount;
        protected global::System.Web.UI.WebControls.TextBox txtdonateintegral;
        protected global::System.Web.UI.WebControls.TextBox txtladdercount;
        protected global::System.Web.UI.WebControls.TextBox txtladderPrice;
        protected global::System.Web.UI.WebControls.TextBox txtdescription;
        protected global::System.Web.UI.WebControls.TextBox txtputoutid;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
