/*
 * Builds HTML fragments for the checkout flow from SQL Server data reached through DbHelperSQL. It
 * produces cart rows with line totals, a set of hidden delivery-address fields, and an order
 * summary with a payment choice and pay link, and it returns a dataset of order totals for sales
 * analysis. Every method is static and shares only the file extension read from configuration.
 * GetOrderInfo is the only caller of SetpayUrl; it passes the decrypted pay type, the joined
 * product names, the order note and the adjusted total.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.DBUtility;
namespace Web.Shop.Data
{
    public class Order
    {
        /// <summary>
        /// Extension appended to product page links as /product/{id}.{ext}, read once when the
        /// class is first initialised.
        /// </summary>
        public static string m_FileExt = ConfigurationManager.AppSettings["FileExtension"];

        /// <summary>
        /// 购物车订单列表
        /// </summary>
        public static string GetShopList()
        {
            // The cart code selects the visitor's cart rows; a null code becomes an empty string,
            // so the query is still parameterised and simply matches nothing, giving an empty
            // result.
            string ShopCartCode = Utils.GetShopCartCode();
            StringBuilder strBuilder = new StringBuilder();
            DataTable dt = new DataTable();
            dt = DbHelperSQL.Query("select SC_ProPrice,SC_Count,SC_ProID,UserID,SC_ID from SYS_ShoppingCart where SC_Number=@SC_Number", new SqlParameter("@SC_Number", ShopCartCode ?? string.Empty)).Tables[0];
            int count = dt.Rows.Count;
            decimal t = 0;
            DataTable dtPro = new DataTable();
            for (int i = 0; i < count; i++)
            {
                // Looks up each product by the cart's SC_ProID; if the product no longer exists
                // the link text is empty but the row still shows the cart's stored price and
                // count.
                dtPro = DbHelperSQL.Query("select ID,[Name],ShopPrice from Products where ID=" + dt.Rows[i]["sc_proid"]).Tables[0];
                strBuilder.Append("<tr><td>\u00A0\u00A0\u00A0");
                strBuilder.Append("<a href=\"/product/" + dt.Rows[i]["SC_ProID"] + "." + m_FileExt + "\" target=\"_blank\">" + (dtPro.Rows.Count > 0 ? dtPro.Rows[0]["Name"] : "") + "</a></td>");
                strBuilder.Append("<td><strong>" + dt.Rows[i]["SC_ProPrice"] + "</strong></td>");
                strBuilder.Append("<td><strong>" + dt.Rows[i]["SC_Count"] + "</strong></td>");
                // The line total uses the price stored in the cart row, not the product's current
                // ShopPrice. Both columns go through ToString and decimal.Parse, so a null price
                // or count throws. Example: 19.99 × 3 = 59.97.
                t = decimal.Parse(dt.Rows[i]["SC_ProPrice"].ToString()) * decimal.Parse(dt.Rows[i]["SC_Count"].ToString());
                // decimal.Round to two places uses banker's rounding, so 0.125 becomes 0.12 while
                // 0.135 becomes 0.14.
                t = decimal.Round(t, 2);
                strBuilder.Append("<td><strong>" + t + "</strong></td>");
                strBuilder.Append("</tr>");
            }
            dt.Dispose();
            // Only the table from the last loop pass is disposed here, because each pass replaced
            // the previous one.
            dtPro.Dispose();
            return strBuilder.ToString();
        }

        /// <summary>
        /// 获取收货地址
        /// </summary>
        public static string GetUserAddress(string userID)
        {
            DataTable dt = new DataTable();
            UserCenter bll = new UserCenter();
            StringBuilder strBuilder = new StringBuilder();
            // Every branch writes the same seven hidden inputs with the same ids, so client script
            // can expect them to exist; values are filled in only for a user with exactly one
            // default address.
            if (!string.IsNullOrEmpty(userID))
            {
                //获取默认
                dt = bll.User_DeliveryAddress_Default(userID);
                // Zero rows, or more than one, is handled like having no default address, giving
                // blank fields.
                if (dt.Rows.Count == 1)
                {
                    if (!string.IsNullOrEmpty(dt.Rows[0]["UserName"].ToString()))
                    {
                        strBuilder.Append("<input value=\"" + dt.Rows[0]["UserName"] + "\" type=\"hidden\" id=\"txtdUserName\" name=\"txtdUserName\" />");
                    }
                    else
                    {
                        strBuilder.Append("<input type=\"hidden\" id=\"txtdUserName\" name=\"txtdUserName\" />");
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[0]["AreaCodeInfo"].ToString()))
                    {
                        strBuilder.Append("<input value=\"" + dt.Rows[0]["AreaCodeInfo"] + "\" type=\"hidden\" id=\"txtdAddress\" name=\"txtdAddress\" />");
                    }
                    else
                    {
                        strBuilder.Append("<input type=\"hidden\" id=\"txtdAddress\" name=\"txtdAddress\" />");
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[0]["Phone"].ToString()))
                    {
                        strBuilder.Append("<input value=\"" + dt.Rows[0]["Phone"] + "\" type=\"hidden\" id=\"txtdPhone\" name=\"txtdPhone\" />");
                    }
                    else
                    {
                        strBuilder.Append("<input type=\"hidden\" id=\"txtdPhone\" name=\"txtdPhone\" />");
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[0]["Mobile"].ToString()))
                    {
                        strBuilder.Append("<input value=\"" + dt.Rows[0]["Mobile"] + "\" type=\"hidden\" id=\"txtdMobile\" name=\"txtdMobile\" />");
                    }
                    else
                    {
                        strBuilder.Append("<input type=\"hidden\" id=\"txtdMobile\" name=\"txtdMobile\" />");
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[0]["AreaCode"].ToString()))
                    {
                        // Province and city codes come from the area code by zero-filling: 110105
                        // gives 110000 for the state field, 110100 for the city field and the full
                        // 110105 for the third. A code shorter than four characters makes
                        // Substring throw.
                        strBuilder.Append("<input value=\"" + dt.Rows[0]["AreaCode"].ToString().Substring(0, 2) + "0000\" type=\"hidden\" id=\"txtdDropDownListState\" name=\"txtdDropDownListState\" />");
                        strBuilder.Append("<input value=\"" + dt.Rows[0]["AreaCode"].ToString().Substring(0, 4) + "00\" type=\"hidden\" id=\"txtdDropDownListCity\" name=\"txtdDropDownListCity\" />");
                        strBuilder.Append("<input value=\"" + dt.Rows[0]["AreaCode"] + "\" type=\"hidden\" id=\"txtdDropDownListCityState\" name=\"txtdDropDownListCityState\" />");
                    }
                    else
                    {
                        strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListState\" name=\"txtdDropDownListState\" />");
                        strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListCity\" name=\"txtdDropDownListCity\" />");
                        strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListCityState\" name=\"txtdDropDownListCityState\" />");
                    }

                }
                else
                {
                    strBuilder.Append("<input type=\"hidden\" id=\"txtdUserName\" name=\"txtdUserName\" />");
                    strBuilder.Append("<input type=\"hidden\" id=\"txtdAddress\" name=\"txtdAddress\" />");
                    strBuilder.Append("<input type=\"hidden\" id=\"txtdPhone\" name=\"txtdPhone\" />");
                    strBuilder.Append("<input type=\"hidden\" id=\"txtdMobile\" name=\"txtdMobile\" />");
                    strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListState\" name=\"txtdDropDownListState\" />");
                    strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListCity\" name=\"txtdDropDownListCity\" />");
                    strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListCityState\" name=\"txtdDropDownListCityState\" />");
                }
            }
            else
            {
                strBuilder.Append("<input type=\"hidden\" id=\"txtdUserName\" name=\"txtdUserName\" />");
                strBuilder.Append("<input type=\"hidden\" id=\"txtdAddress\" name=\"txtdAddress\" />");
                strBuilder.Append("<input type=\"hidden\" id=\"txtdPhone\" name=\"txtdPhone\" />");
                strBuilder.Append("<input type=\"hidden\" id=\"txtdMobile\" name=\"txtdMobile\" />");
                strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListState\" name=\"txtdDropDownListState\" />");
                strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListCity\" name=\"txtdDropDownListCity\" />");
                strBuilder.Append("<input type=\"hidden\" id=\"txtdDropDownListCityState\" name=\"txtdDropDownListCityState\" />");
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// 显示订单详细
        /// </summary>
        public static string GetOrderInfo(string oID,string ut, string buyType)
        {           
            StringBuilder strBuilder = new StringBuilder();
            DataTable dt = new DataTable();
            DataTable dtp = new DataTable();
            StringBuilder strPName = new StringBuilder();
            // Exactly one order row must match; no row or duplicate rows produce only the failure
            // text below.
            dt = DbHelperSQL.Query("select * from SYS_Order where O_ID=@O_ID", new SqlParameter("@O_ID", oID ?? string.Empty)).Tables[0];
            if (dt.Rows.Count == 1)
            {
                strBuilder.Append("<div class=\"order_ok\">");
                strBuilder.Append("<table cellpadding=\"0\" cellspacing=\"0\" width=\"554\">");
                strBuilder.Append("<tr><td colspan=\"2\"><img src=\"/images/shopping/cart_bg46.gif\" /></td></tr>");
                strBuilder.Append("<tr><td height=\"8\" colspan=\"2\"></td></tr>");
                strBuilder.Append("<tr><td class=\"order_td\">订 单 号：" + oID + "</td>");
                // The status is fixed text for awaiting payment; no stored status column is read.
                strBuilder.Append("<td class=\"order_td\">订单状态：等待付款</td></tr>");
                strBuilder.Append("<tr><td class=\"order_td\">订单内容：");
                dtp = DbHelperSQL.Query("select * from SYS_OrderDetails where O_ID=@O_ID", new SqlParameter("@O_ID", oID ?? string.Empty)).Tables[0];
                if (dtp.Rows.Count > 0)
                {
                    string pName = string.Empty;
                    for (int i = 0; i < dtp.Rows.Count; i++)
                    {
                        // Each detail row triggers its own name lookup, and the name is shortened
                        // with CutString to 16 before it is both displayed and collected for the
                        // payment subject.
                        pName = Convert.ToString(DbHelperSQL.GetSingle("select [Name] from Products where ID=" + dtp.Rows[i]["OD_CommID"] + ""));
                        pName = PageValidate.CutString(pName, 16);
                        if (i == 0)
                        {
                            // The first item sits beside the label; later items are indented with
                            // ten non-breaking spaces to line up beneath it.
                            strBuilder.Append(pName + "<a target=\"_blank\" href=\"/product/" + dtp.Rows[i]["OD_CommID"] + "." + m_FileExt + "\">详情</a><br />");
                        }
                        else
                        {
                            strBuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
                            strBuilder.Append(pName + "<a target=\"_blank\" href=\"/product/" + dtp.Rows[i]["OD_CommID"] + "." + m_FileExt + "\">详情</a><br />");
                        }
                        // Builds the payment subject from the names joined by a full-width comma
                        // with none after the last, e.g. A，B，C.
                        strPName.Append(pName);
                        if (i != dtp.Rows.Count - 1)
                        {
                            strPName.Append("，");
                        }
                    }
                }
                // O_UpdateTotal is both the amount shown here and the amount later passed to
                // SetpayUrl.
                strBuilder.Append("</td><td class=\"order_td\">应付金额：<b>" + dt.Rows[0]["O_UpdateTotal"] + "</b> 元 </td>");
                strBuilder.Append("</tr><tr><td height=\"8\" colspan=\"2\"></td></tr>");
                strBuilder.Append("<tr><td colspan=\"2\"><span>* ");
                strBuilder.Append("我们确认订单后将会在第一时间为您发货，配送时间范围一般为2-7天。</span></td>");
                strBuilder.Append("</tr>");
                strBuilder.Append("</table></div>");
                // buyType arrives encrypted; after decryption only 1 or 2 renders a payment radio
                // button, and any other value renders none and sends SetpayUrl down its non-Alipay
                // branch.
                buyType = DESEncrypt.Decrypt(buyType);
                strBuilder.Append(" <div class=\"cart_pay_way\"><div class=\"pay_way01\">支付方式：");
                strBuilder.Append("<span id=\"paySpan\">");
                if (buyType == "1")
                {
                    // The SetType link re-encrypts the order id, ut and the type under the keys
                    // otderID, usertype and butType, which the receiving page must read under
                    // those exact spellings.
                    strBuilder.Append("<input onclick=\"SetType(1,'/orderShowEndPage.aspx?otderID=" + DESEncrypt.Encrypt(oID) + "&usertype=" + DESEncrypt.Encrypt(ut) + "&butType=" + DESEncrypt.Encrypt("1") + "')\" checked=\"checked\" type=\"radio\" value=\"1\" name=\"radBuyType\" />");
                    strBuilder.Append("<img onclick=\"SetType(1,'/orderShowEndPage.aspx?otderID=" + DESEncrypt.Encrypt(oID) + "&usertype=" + DESEncrypt.Encrypt(ut) + "&butType=" + DESEncrypt.Encrypt("1") + "')\"  src=\"/images/shopping/cart_bg08.gif\" /></span>");
                    strBuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<span id=\"paySpan\">");
                }
                if (buyType == "2")
                {
                    strBuilder.Append("<input onclick=\"SetType(2,'/orderShowEndPage.aspx?otderID=" + DESEncrypt.Encrypt(oID) + "&usertype=" + DESEncrypt.Encrypt(ut) + "&butType=" + DESEncrypt.Encrypt("2") + "')\"  checked=\"checked\" type=\"radio\" value=\"2\" name=\"radBuyType\" />");
                    strBuilder.Append("<img onclick=\"SetType(2,'/orderShowEndPage.aspx?otderID=" + DESEncrypt.Encrypt(oID) + "&usertype=" + DESEncrypt.Encrypt(ut) + "&butType=" + DESEncrypt.Encrypt("2") + "')\" src=\"/images/shopping/cart_bg10.gif\" /></span></div>");
                    strBuilder.Append("<div class=\"pay_way02\"><div style=\"color:red\" id=\"msgBuy\"></div>");
                }
                //设置跳转url
                strBuilder.Append("<a href=\"" + SetpayUrl(buyType, oID, strPName.ToString(), dt.Rows[0]["O_Note"].ToString(), dt.Rows[0]["O_UpdateTotal"].ToString()) + "\" target=\"_blank\"  id=\"aPayUrl\">");
                strBuilder.Append("<img src=\"/images/shopping/cart_bg49.gif\" /></a>");
                strBuilder.Append("<p><a href=\"/default.aspx\">继续购物</a> |");
                strBuilder.Append("<a href=\"/Help.aspx\" target=_blank>在线帮助</a></p></div>");
                strBuilder.Append("</div>");
            }
            else
            {
                strBuilder.Append("获取订单信息失败");
            }

            dt.Dispose();
            dtp.Dispose();
            return strBuilder.ToString();
        }
        /// <summary>
        /// 设置支付类型URL
        /// </summary>
        private static string SetpayUrl(string buyType, string orderID, string proName, string note, string money)
        {
            // Type 1 goes to the Alipay page with ali-prefixed keys; every other value, empty
            // included, goes to the PaymentKQpay page. In both, the order id travels unencrypted
            // while subject, note and amount are encrypted.
            string url = string.Empty;
            //支付宝支付
            if (buyType == "1")
            {
                url = "/PaymentAlipay/AliPay.aspx?aliorderID=" + orderID + "&aliorder=" + DESEncrypt.Encrypt(proName) + "&alibody=" + DESEncrypt.Encrypt(note) + "&alimoney=" + DESEncrypt.Encrypt(money);
            }
            else //快钱
            {
                url = "/PaymentKQpay/default.aspx?orderID=" + orderID + "&order=" + DESEncrypt.Encrypt(proName) + "&body=" + DESEncrypt.Encrypt(note) + "&money=" + DESEncrypt.Encrypt(money);
            }

            return url;
        }

        /// <summary>
        /// 获取分析订单信息
        /// </summary>
        public static DataSet GetListSale(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Style 111 formats the operation time as year/month/day text. Because that column is
            // not aggregated, SQL Server accepts the query only when strWhere ends with a GROUP BY
            // on the same CONVERT expression, which yields one total per day.
            strSql.Append("select sum([O_UpdateTotal]) as totalMoney, CONVERT(varchar(12) , O_Opratedatetime, 111 ) as date from dbo.SYS_Order ");
            // strWhere must not be null; whitespace-only text adds no WHERE, and any other text is
            // appended verbatim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

    }
}
