/*
 * On the first load, deletes the page template named by the id parameter, after a referrer check
 * and a permission check, then redirects to the list. If either check throws, its message is shown
 * with a redirect to the list and nothing is deleted. Without an id the page does nothing.
 */
using System;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.SYS_Template
{
    public class delete : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                VELTALIX.Shop.BLL.SYS_Template bll = new VELTALIX.Shop.BLL.SYS_Template();
                if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
                {
                    try
                    {
                        CheckReferrer();
                        CheckPower("页面模板", "删除");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                        return;
                    }

                    int T_ID = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(T_ID);
                    Response.Redirect("list.aspx");
                }
            }
        }
    }
}
