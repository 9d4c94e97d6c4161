namespace VELTALIX.Shop.Web.Manage.ProductBrand
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.CheckBoxList cblType;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtImageUrl;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Textarea1;
        protected global::System.Web.UI.WebControls.TextBox txtSortNum;
        protected global::System.Web.UI.WebControls.RadioButtonList rblIsCommend;
    }
}
