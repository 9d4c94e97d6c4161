namespace VELTALIX.Shop.Agents
{
    public partial class SaleEntry
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtAccountNum;
        protected global::System.Web.UI.WebControls.TextBox txtPname;
        protected global::System.Web.UI.WebControls.TextBox txtPric;
        protected global::System.Web.UI.WebControls.TextBox txtNum;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtMobile;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.Label labMoney;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidMoney;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPayType;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
