using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Web.Manage.Operation
{
    public class delete : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BLL.Operation bll = new BLL.Operation();
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int MyID = System.Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(MyID);
                    Response.Redirect("list.aspx");
                }
            }
        }
    }
}
