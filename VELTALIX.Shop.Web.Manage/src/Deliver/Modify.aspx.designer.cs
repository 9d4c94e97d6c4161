namespace VELTALIX.Shop.Web.Manage.Deliver
{
    public partial class Modify
    {
        protected global::System.Web.UI.WebControls.Label lblid;

        protected global::System.Web.UI.WebControls.TextBox txtname;

        protected global::System.Web.UI.WebControls.TextBox txtinceptprice;

        protected global::System.Web.UI.WebControls.TextBox txtinceptweight;

        protected global::System.Web.UI.WebControls.TextBox txtarrivepay;

        protected global::System.Web.UI.WebControls.TextBox txtdescription;

        protected global::System.Web.UI.WebControls.TextBox txtaddpriceladder;

        protected global::System.Web.UI.WebControls.TextBox txtaddweightladder;

        protected global::System.Web.UI.WebControls.TextBox txtboundprice;

        protected global::System.Web.UI.WebControls.TextBox txtisspecial;

        protected global::System.Web.UI.WebControls.TextBox txtisused;

        protected global::System.Web.UI.WebControls.TextBox txtputoutid;

        protected global::System.Web.UI.WebControls.TextBox txtputouttyid;

        protected global::System.Web.UI.WebControls.TextBox txtsort;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
