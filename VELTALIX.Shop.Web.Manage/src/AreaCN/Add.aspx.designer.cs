namespace VELTALIX.Shop.Web.Manage.AreaCN
{
    public partial class Add
    {
        protected global::System.Web.UI.WebControls.TextBox txtParentID;

        protected global::System.Web.UI.WebControls.TextBox txtAreaState;

        protected global::System.Web.UI.WebControls.TextBox txtAreaStateAB;

        protected global::System.Web.UI.WebControls.TextBox txtAreaCity;

        protected global::System.Web.UI.WebControls.TextBox txtAreaCode;

        protected global::System.Web.UI.WebControls.TextBox txtAreaSpellCN;

        protected global::System.Web.UI.WebControls.TextBox txtzm_code;

        protected global::System.Web.UI.WebControls.TextBox txtAreaRecommend;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
