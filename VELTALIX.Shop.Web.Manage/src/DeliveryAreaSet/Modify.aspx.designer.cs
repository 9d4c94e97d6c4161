namespace VELTALIX.Shop.Web.Manage.DeliveryAreaSet
{
    public partial class Modify
    {
        protected global::System.Web.UI.WebControls.Label lblId;
        protected global::System.Web.UI.WebControls.TextBox txtDeliveryMode;
        protected global::System.Web.UI.WebControls.TextBox txtAreaName;
        protected global::System.Web.UI.WebControls.TextBox txtAreaId;
        protected global::System.Web.UI.WebControls.TextBox txtBasicFees;
        protected global::System.Web.UI.WebControls.TextBox txtFreeAmount;
        protected global::System.Web.UI.WebControls.TextBox txtCODPayFees;
        protected global::System.Web.UI.WebControls.TextBox txtFeesCalculationWay;
        protected global::System.Web.UI.WebControls.TextBox txtSingleProductFees;
        protected global::System.Web.UI.WebControls.TextBox txtOverweight;
        protected global::System.Web.UI.WebControls.TextBox txtPackagingCosts;
        protected global::System.Web.UI.WebControls.TextBox txtputouttyid;
        protected global::System.Web.UI.WebControls.TextBox txtputoutid;
        protected global::System.Web.UI.WebControls.TextBox txtOverweight2;
    }
}
