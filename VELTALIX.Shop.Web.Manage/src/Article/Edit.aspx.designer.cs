namespace VELTALIX.Shop.Web.Manage.Article
{
    public partial class Edit
    {
        protected global::System.Web.UI.WebControls.TextBox txTitle;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea Textarea1;

        protected global::System.Web.UI.WebControls.TextBox txtCreatTime;

        protected global::System.Web.UI.WebControls.TextBox txtUpdateTime;

        protected global::System.Web.UI.WebControls.TextBox txtCreateUser;

        protected global::System.Web.UI.WebControls.TextBox txtUpdateUser;

        protected global::System.Web.UI.WebControls.TextBox txtSortNum;

        protected global::System.Web.UI.WebControls.CheckBox CbkIsVisble;

        protected global::System.Web.UI.WebControls.CheckBox CbkIsHot;

        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
