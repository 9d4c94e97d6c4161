namespace VELTALIX.Shop.Web.Manage.SYS_Template
{
    public partial class Show
    {
        protected global::System.Web.UI.WebControls.Label lblT_ID;
        protected global::System.Web.UI.WebControls.Label lblT_PageType;
        protected global::System.Web.UI.WebControls.Label lblT_PageTypeCN;
        protected global::System.Web.UI.WebControls.Label lblT_Note;
        protected global::System.Web.UI.WebControls.Label lblT_PageNo;
        protected global::System.Web.UI.WebControls.Label lblT_Body;
        protected global::System.Web.UI.WebControls.Label lblCommMemo;
        protected global::System.Web.UI.WebControls.Label lblCommFlag;
        protected global::System.Web.UI.WebControls.Label lblCommVet;
    }
}
