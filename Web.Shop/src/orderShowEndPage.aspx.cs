/*
 * Final order page. The first GET decrypts the order id and user type from the otderID and
 * usertype query values and shows the order summary for them and butType. It then resets the cart
 * code and clears and abandons the session, so allTotal is gone.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Model;
using System.Security.Cryptography;
using Web.Shop.Data;
using VELTALIX.Shop.Common;


namespace Web.Shop
{
    public partial class orderShowEndPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            //订单编号
            string oid = Request.QueryString["otderID"];

                string uType = Request.QueryString["usertype"];

                string bType = Request.QueryString["butType"];
            if (!IsPostBack)
            {
                LoadData(oid, uType, bType);
                //初始化店铺购物车列表
                VELTALIX.Shop.Common.Utils.SetShopCartCode();
                //强制清除Session....
                Session.Clear();//1.
                // With the session ended, a later visit to orderAdd finds no allTotal and goes to
                // the error page.
                Session.Abandon();//3.
                Session["allTotal"] = null; //4.
                Session.RemoveAll();//5.
                Session.Remove("allTotal");//6.
            }
        }
        //初始化订单信息
        void LoadData(string oid, string ut, string buyType)
        {
            try
            {
                // butType is passed as it came; any exception from decrypting or from the lookup
                // sends the request to the error page.
                oid = DESEncrypt.Decrypt(oid);
                ut = DESEncrypt.Decrypt(ut);
                LiteralOrderByInfo.Text = Web.Shop.Data.Order.GetOrderInfo(oid, ut, buyType);
            }
            catch { Server.Transfer("/errors.aspx"); }
        }
    }
}
