/*
 * Builds the admin frame's top menu: on the first load it binds rptModLinks to the top-menu list
 * that the Admin business object returns for the admin id held in session. A request with no
 * session id gets a script that opens login.aspx in the top window.
 */
using System; 
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VELTALIX.Shop.Web.Manage
{
    public partial class AdminTop : System.Web.UI.Page
    {
        private VELTALIX.Shop.BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AdminId"] == null)
            {
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                // Response.End stops the page here, so BindModLinkCatalogs never runs without a
                // session id to parse.
                Response.End();
            }
            if (!IsPostBack)
                BindModLinkCatalogs();
        }
        //绑定菜单分类
        private void BindModLinkCatalogs()
        {
            rptModLinks.DataSource = admin.GetRoleTopMenuList(int.Parse(Session["AdminID"].ToString()));
            rptModLinks.DataBind();
        }
    }
}
