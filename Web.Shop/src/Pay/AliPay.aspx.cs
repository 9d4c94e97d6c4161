/*
 * Builds a payment form for an order from query-string values. The item name, note and amount
 * arrive DES-encrypted and are decrypted here, while the order id arrives as plain text. The order
 * id and amount go into a sorted parameter set together with a fixed payment type and subject. The
 * Alipay service turns that set into markup, which is written straight to the response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Common;

namespace Web.Shop.Pay
{
    public partial class AliPay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // 客户的订单编号
            string aliorderID = Request.QueryString["aliorderID"];
            // 客户选购的物品名称，此属性是flj.com初始化的属性
            string aliorder = Request.QueryString["aliorder"];
            aliorder = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(aliorder);
            // 客户执行的订单支付备注，此属性是flj.com初始化的属性
            string alibody = Request.QueryString["alibody"];
            alibody = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(alibody);
            // 客户选购的物品价格，此属性是flj.com初始化的属性
            string alimoney = Request.QueryString["alimoney"];
            // The decrypted text goes unchanged into total_fee, so it has to decrypt to the
            // two-decimal form described below.
            alimoney = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(alimoney);

            // 客户选购的物品名称，去掉任何的HTML和SQL危险字符
            aliorder = PageValidate.FilterStr(aliorder);

            // Keys stay sorted, so the service always receives the parameters in the same key
            // order regardless of the order they were added.
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();

            //以下参数是必填
            //[paymentType] 支付的类型：1,商品购买（这是恒定值，别修改此属性的值）
            sParaTemp.Add("payment_type", "1");
            //[subject] 订单名称
            sParaTemp.Add("subject", "velvivia.com");
            //[orderID] 订单号
            sParaTemp.Add("out_trade_no", aliorderID);
            //[money] 支付金额，只能是2位小数点，最多8位数，字符，如果支付金额为9.9元则为“9.90”
            sParaTemp.Add("total_fee", alimoney);

            Com.Alipay.Service aliService = new Com.Alipay.Service();
            // The returned markup is written as-is and is the whole body this page produces.
            string str = aliService.Create_direct_pay_by_user(sParaTemp);  //提交表单
            Response.Write(str);
        }
    }
}
