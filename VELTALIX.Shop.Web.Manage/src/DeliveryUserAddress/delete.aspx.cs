/*
 * Deletes one delivery address given by the id query parameter and returns to list.aspx. The
 * referrer and 收货地址/删除 permission checks run only when an id is present on a first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Web.Manage.DeliveryUserAddress
{
    /// <summary>
    /// 删除送货地址表
    /// </summary>
    public class delete : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                VELTALIX.Shop.BLL.DeliveryUserAddress bll = new VELTALIX.Shop.BLL.DeliveryUserAddress();
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    try
                    {
                        // CheckReferrer runs before CheckPower. An exception from either shows its
                        // message, redirects to list.aspx and skips the delete.
                        CheckReferrer();
                        CheckPower("收货地址", "删除");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                        return;
                    }
                    // A non-integer id makes Convert.ToInt32 throw here.
                    int id = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(id);
                    Response.Redirect("list.aspx");
                }
            }
        }
      
     }
}
