/*
 * Deletes one operation record named by the id parameter on the first request, then returns to
 * list.aspx. The referrer check and the 权限操作/删除 right must both pass; if either throws, the user
 * is sent to list.aspx with the message and nothing is deleted. Without an id the page does
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.Operation
{
    public class delete : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BLL.Operation bll = new BLL.Operation();
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    try
                    {
                        CheckReferrer();
                        CheckPower("权限操作", "删除");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                        return;
                    }
                    int MyID = System.Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(MyID);
                    Response.Redirect("list.aspx");
                }
            }
        }
    }
}
