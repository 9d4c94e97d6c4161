/*
 * Builds an Alipay direct-payment request from query-string values and writes the HTML returned by
 * the Alipay Service straight into the response. The order ID is used as sent. The order number,
 * body and amount arrive DES-encrypted and are decrypted with DESEncrypt.Decrypt first.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.AgentS.Pay
{
    public partial class AliPay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string show_url = "http://www.sample-shop.example";
            //商户订单号
            string out_trade_no = Request.QueryString["aliorderID"];
            string order_no = Request.QueryString["aliorder"];
            order_no = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(order_no);
            string body = Request.QueryString["alibody"];
            body = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(body);
            string total_fee = Request.QueryString["alimoney"];
            total_fee = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(total_fee);
            string orderNO = PageValidate.FilterStr(order_no); //获取订单号

            // Four parameters are sent; the decrypted order number and body are not included.
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            sParaTemp.Add("payment_type", "1");
            sParaTemp.Add("subject", "sample-shop.example");
            sParaTemp.Add("out_trade_no", out_trade_no);
            // The decrypted amount is passed as text, unchanged.
            sParaTemp.Add("total_fee", total_fee);

            Com.Alipay.Service aliService = new Com.Alipay.Service();
            // The returned text becomes the whole response body.
            string sHtmlText = aliService.Create_direct_pay_by_user(sParaTemp);
            Response.Write(sHtmlText);
        }
    }
}
