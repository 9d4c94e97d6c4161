namespace VELTALIX.Shop.Web.Manage.Role
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.TextBox txName;
        protected global::System.Web.UI.WebControls.TextBox txDescription;
        protected global::System.Web.UI.WebControls.RadioButtonList radlist;
        protected global::System.Web.UI.WebControls.CheckBoxList CbkPowerList;
        protected global::System.Web.UI.WebControls.CheckBox cbkAll;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
