namespace VELTALIX.Shop.Web.Manage.CommentInfo
{
    public partial class Show
    {
        protected global::System.Web.UI.WebControls.Label lblid;
        protected global::System.Web.UI.WebControls.Label lbltype;
        protected global::System.Web.UI.WebControls.Label lblusername;
        protected global::System.Web.UI.WebControls.Label lbluid;
        protected global::System.Web.UI.WebControls.Label lblisreguser;
        protected global::System.Web.UI.WebControls.Label lblgrade;
        protected global::System.Web.UI.WebControls.Label lbltitle;
        protected global::System.Web.UI.WebControls.Label lbltag;
        protected global::System.Web.UI.WebControls.Label lblcontentlist;
        protected global::System.Web.UI.WebControls.Label lblcommenttime;
        protected global::System.Web.UI.WebControls.Label lblcommentid;
        protected global::System.Web.UI.WebControls.Label lblagainstnum;
        protected global::System.Web.UI.WebControls.Label lblsupportnum;
        protected global::System.Web.UI.WebControls.Label lblflowernum;
    }
}
