using System;

namespace VELTALIX.Shop.Web.Manage.SYS_Template
{
    public class delete : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                VELTALIX.Shop.BLL.SYS_Template bll = new VELTALIX.Shop.BLL.SYS_Template();
                if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
                {

                    int T_ID = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(T_ID);
                    Response.Redirect("list.aspx");
                }
            }
        }
    }
}
