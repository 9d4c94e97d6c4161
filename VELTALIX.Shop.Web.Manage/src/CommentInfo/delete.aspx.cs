/*
 * Deletes one CommentInfo row, named by the id request value, after referrer and permission
 * checks, then returns to list.aspx.
 */
using System;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.CommentInfo
{
    public class delete : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                VELTALIX.Shop.BLL.CommentInfo bll = new VELTALIX.Shop.BLL.CommentInfo();
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    try
                    {
                        // Both checks run before the id is parsed. An exception from either is
                        // shown as a message, and the user is sent back to list.aspx with nothing
                        // deleted.
                        CheckReferrer();
                        CheckPower("商品评论", "删除");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                        return;
                    }
                    int id = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(id);
                    Response.Redirect("list.aspx");
                }
            }
        }
    }
}
