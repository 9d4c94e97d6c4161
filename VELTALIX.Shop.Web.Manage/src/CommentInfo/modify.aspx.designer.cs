namespace VELTALIX.Shop.Web.Manage.CommentInfo
{
    public partial class Modify
    {
        protected global::System.Web.UI.WebControls.Label lblid;
        protected global::System.Web.UI.WebControls.TextBox txttype;
        protected global::System.Web.UI.WebControls.TextBox txtusername;
        protected global::System.Web.UI.WebControls.TextBox txtuid;
        protected global::System.Web.UI.WebControls.TextBox txtisreguser;
        protected global::System.Web.UI.WebControls.TextBox txtgrade;
        protected global::System.Web.UI.WebControls.TextBox txttitle;
        protected global::System.Web.UI.WebControls.TextBox txttag;
        protected global::System.Web.UI.WebControls.TextBox txtcontentlist;
        protected global::System.Web.UI.WebControls.TextBox txtcommenttime;
        protected global::System.Web.UI.WebControls.TextBox txtcommentid;
        protected global::System.Web.UI.WebControls.TextBox txtagainstnum;
        protected global::System.Web.UI.WebControls.TextBox txtsupportnum;
        protected global::System.Web.UI.WebControls.TextBox txtflowernum;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
