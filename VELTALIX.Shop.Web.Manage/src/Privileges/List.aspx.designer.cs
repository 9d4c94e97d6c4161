namespace VELTALIX.Shop.Web.Manage.Privileges
{
    public partial class List
    {
        protected global::System.Web.UI.WebControls.TextBox txKeyword;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Repeater rptPrivileges;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::Wuqi.Webdiyer.AspNetPager pager;
    }
}
