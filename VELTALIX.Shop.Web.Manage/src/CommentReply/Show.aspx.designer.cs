namespace VELTALIX.Shop.Web.Manage.CommentReply
{
    public partial class Show
    {
        protected global::System.Web.UI.WebControls.Label lblrid;
        protected global::System.Web.UI.WebControls.Label lblcommentid;
        protected global::System.Web.UI.WebControls.Label lbluid;
        protected global::System.Web.UI.WebControls.Label lblcontent;
        protected global::System.Web.UI.WebControls.Label lblreplytime;
    }
}
