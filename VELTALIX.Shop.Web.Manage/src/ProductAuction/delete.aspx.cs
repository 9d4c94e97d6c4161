/*
 * Deletes one auction product given by the id query parameter and returns to list.aspx.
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

namespace VELTALIX.Shop.Web.Manage.ProductAuction
{
    /// <summary>
    /// 删除拍卖商品
    /// </summary>
    public class delete : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The referrer and 商品拍卖/删除 permission checks run on every request, before the postback
            // test. Any exception from them redirects to list.aspx before the delete.
            try
            {
                CheckReferrer();
                CheckPower("商品拍卖", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            if (!this.Page.IsPostBack)
            {
                VELTALIX.Shop.BLL.ProductAuction bll = new VELTALIX.Shop.BLL.ProductAuction();
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    // Nothing is deleted unless id is non-blank; a non-integer id makes
                    // Convert.ToInt32 throw.
                    int id = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(id);
                    Response.Redirect("list.aspx");
                }
            }
        }
      
     }
}
