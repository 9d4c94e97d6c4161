/*
 * Renders the shopping-cart item list and its totals block from SYS_ShoppingCart. GetShopCartList
 * reads the rows for the current cart code and the given user, fetches each product's name and
 * picture, and emits one list item per row with controls keyed by SC_ID. It then calls
 * SetActPrice, which goes through ActivityCalculate to GetShopCartTotal and stores the cart total
 * in Session["allTotal"]. GetShopCartTotal filters by cart code only, so its sum covers every row
 * with that code whatever the UserID. m_UserID is a plain static field shared by all requests and
 * threads.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;
using System.Data;
using VELTALIX.Shop.DBUtility;
using System.Configuration;
using System.Web;

namespace Web.Shop.Data
{
    /// <summary>
    /// 2010-9-26
    /// 购物车
    /// </summary>
    public class ShoppingCart
    {
        /// <summary>
        /// 当前用户ID
        /// </summary>
       public static string m_UserID;
        /// <summary>
        /// 后缀名
        /// </summary>
       public static string m_FileExt = ConfigurationManager.AppSettings["FileExtension"];
        /// <summary>
        /// 主机地址
        /// </summary>
       public static string img_host = ConfigurationManager.AppSettings["ImgHost"];
        /// <summary>
        /// 获得购物车列表
        /// </summary>
        /// <returns></returns>
        public static string GetShopCartList(string uid)
        {
            // Utils.GetShopCartCode supplies the SC_Number that groups cart rows. Its single
            // quotes are doubled before it enters the SQL literal.
            string m_CartCode = Utils.GetShopCartCode();
            StringBuilder m_Shtml = new StringBuilder();
            DataTable m_Dt = new DataTable();
            // uid must parse as an int, or FormatException is thrown before the query.
            m_Dt = DbHelperSQL.Query("select SC_ProPrice,SC_Count,SC_ProID,UserID,SC_ID from SYS_ShoppingCart where SC_Number='" + (m_CartCode ?? string.Empty).Replace("'", "''") + "'  and UserID="+int.Parse(uid)+"").Tables[0];
            /*从购物车表里获取数据*/
            int count = m_Dt.Rows.Count;
            // Total is reassigned per row, not accumulated. It is the line total shown in that
            // row's cartTotal cell.
            decimal Total = 0;
            string pic = string.Empty;
            if (m_Dt.Rows.Count > 0)
            {
                DataTable m_Dt_Pro = new DataTable();
                for (int i = 0; i < count; i++)
                {
                    /*根据ID查询商品*/
                    m_Dt_Pro = DbHelperSQL.Query("select ID,[Name],ShopPrice from Products where ID=" + m_Dt.Rows[i]["sc_proid"]).Tables[0];
                    // Example: SC_ProPrice 12.5 and SC_Count 3 give 37.5.
                    Total = decimal.Parse(m_Dt.Rows[i]["SC_ProPrice"].ToString()) * decimal.Parse(m_Dt.Rows[i]["SC_Count"].ToString());
                    // decimal.Round defaults to round-half-to-even, so a line total of 0.125
                    // displays as 0.12.
                    Total = decimal.Round(Total, 2);
                    // An empty picture falls back to the placeholder. img_host is prefixed to
                    // either one on the next line.
                    pic = Products.GetProductPic(m_Dt.Rows[i]["SC_ProID"].ToString());
                    if (string.IsNullOrEmpty(pic))
                        pic = "/images/pNull.jpg";

                    m_Shtml.Append("<li><div class=\"inputbox\"><img width=50 height=50 src=\""+img_host+pic+"\"></div><div class=\"proname\">");
                    // If the product row is missing, the link text is empty. The link itself is
                    // still built from SC_ProID.
                    m_Shtml.Append("<a href=\"/product/" + m_Dt.Rows[i]["SC_ProID"] + "." + m_FileExt + "\" target=\"_blank\" class=\"pic\">"+ (m_Dt_Pro.Rows.Count > 0 ? m_Dt_Pro.Rows[0]["Name"] : "")+"</a>");
                    m_Shtml.Append("</div><div class=\"proinfo\"><strong>" + m_Dt.Rows[i]["SC_ProPrice"] + "</strong></div>");
                    m_Shtml.Append("<div class=\"pronum\">");
                    // SC_ID ties each row's buttons, the txtBuyCount input, the cartTotal cell and
                    // the hidden txtProPrice together for the page script.
                    m_Shtml.Append("<input onclick=\"PlusShopCart(" + m_Dt.Rows[i]["SC_ID"] + ")\" class=\"cut\" src=\"/images/img++.gif\" type=\"image\" />");
                    // maxlength 3 keeps a typed quantity to at most three characters in the
                    // browser, and the keyup/paste handlers undo non-numeric input.
                    m_Shtml.Append("<input class=\"num\" onblur=\"PlusShopCartCount(" + m_Dt.Rows[i]["SC_ID"] + ",this.value)\" onkeyup=\"if(isNaN(value))execCommand('undo')\" onafterpaste=\"if(isNaN(value))execCommand('undo')\"  id=\"txtBuyCount" + m_Dt.Rows[i]["SC_ID"] + "\"name=\"txtBuyCount" + m_Dt.Rows[i]["SC_ID"] + "\" value=\"" + m_Dt.Rows[i]["SC_Count"] + "\" maxlength=\"3\" />");
                    m_Shtml.Append("<input onclick=\"ReduceShopCart(" + m_Dt.Rows[i]["SC_ID"] + ")\" class=\"add\" src=\"/images/img--.gif\" type=\"image\" />");
                    m_Shtml.Append("</div><div class=\"total\" id=\"cartTotal" + m_Dt.Rows[i]["SC_ID"] + "\">" + Total + "<br /></div>");
                    m_Shtml.Append("<div class=\"contrl\"><a href=\"javascript:void(0)\" onclick=\"ShopDeleteCart(" + m_Dt.Rows[i]["SC_ID"] + ")\">删除</a></div>");
                    m_Shtml.Append("<input type=\"hidden\" value=\"" + m_Dt.Rows[i]["SC_ProPrice"] + "\" id=\"txtProPrice" + m_Dt.Rows[i]["SC_ID"] + "\" name=\"txtProPrice" + m_Dt.Rows[i]["SC_ID"] + "\" /></li>");
                }
            }
            else
            {
                // An empty cart yields a single message item.
                m_Shtml.Append("<li>购物车没有数据</li>");
            }
            // Runs even for an empty cart, so Session["allTotal"] is refreshed (to 0 when no rows
            // carry the code).
            SetActPrice();
            return m_Shtml.ToString();
        }

        /// <summary>
        /// 设置优惠价格
        /// </summary>
        /// <returns></returns>
        public static string SetActPrice()
        {
            // The cart_sale_tips div is emitted empty, and the ActivityCalculate markup is
            // appended after it.
            StringBuilder m_SetPriceHtml = new StringBuilder();
            m_SetPriceHtml.Append("<div class=\"cart_sale_info\">");
            m_SetPriceHtml.Append("<div class=\"cart_sale_tips\">");
            DataTable Dt = new DataTable();
            // Writes the shared static m_UserID, which every thread sees.
            m_UserID = Utils.GetUserIdentity();
            m_SetPriceHtml.Append("</div></div>");
            /*套用活动 策略*/
            m_SetPriceHtml.Append(ActivityCalculate(""));
            return m_SetPriceHtml.ToString();
        }

        /// <summary>
        /// 计算购物车总价
        /// </summary>
        /// <returns></returns>
        private static string ActivityCalculate(string isYhj)
        {
            StringBuilder SpPriceHtml = new StringBuilder();/*底士Html*/
            StringBuilder ResponseHtml = new StringBuilder();/*响应Html*/

             decimal /*总原价*/Temtotal = 0,/*需要支付的总价*/total = 0,/*优惠券的额度*/yhjPrice=0;
             m_UserID = Utils.GetUserIdentity();
            string cartCode = Utils.GetShopCartCode();
            // total is the unrounded sum from GetShopCartTotal. The same value is printed as goods
            // total, sum and amount to pay.
            total=GetShopCartTotal(cartCode);
            Temtotal = total;
            SpPriceHtml.Append("<div class=\"cart_count\">商品总价：<b>" + total + "</b> 元<br>");

            SpPriceHtml.Append("共计：<b><span style=\"color:red;font-size:14px;\">" + total + "</span></b> 元<br>");
            string Funny = string.Empty;

            string EndTime =string.Empty;

            string yhjValue = string.Empty;
                SpPriceHtml.Append("实&nbsp;付&nbsp;款：<em>"+total+"</em>元");
                SpPriceHtml.Append("</div>");

            // Needs a live HttpContext with session state. Outside a request HttpContext.Current
            // is null and this line throws NullReferenceException.
            HttpContext.Current.Session["allTotal"] = total;

            /*向响应Html中咋其它商品总额*/
            SpPriceHtml.Append("<input value=\"" + total + "\" type=\"hidden\" id=\"txtCartCountTotal\" name=\"txtCartCountTotal\" />");
            return SpPriceHtml.ToString();
        }




        /// <summary>
        /// 获得 ShopCart的总价 通过Cart的查询号
        /// </summary>
        /// <returns></returns>
        private static decimal GetShopCartTotal(string cartCode)
        {
            DataTable m_Dt = new DataTable();
            decimal Total = 0;
            // Only SC_Number filters the rows, and no rows leave Total at 0.
            m_Dt = DbHelperSQL.Query("select SC_ProPrice,SC_Count,SC_ProID,UserID,SC_ID from SYS_ShoppingCart where SC_Number='" + (cartCode ?? string.Empty).Replace("'", "''") + "'").Tables[0];
            for (int i = 0; i < m_Dt.Rows.Count; i++)
            {
               // Lines are summed unrounded, unlike the per-row display. Two rows of 0.125×1 show
               // 0.12 each but total 0.25.
               Total = Total+( decimal.Parse(m_Dt.Rows[i]["SC_ProPrice"].ToString()) * decimal.Parse(m_Dt.Rows[i]["SC_Count"].ToString()));
            }
            m_Dt.Dispose(); 
            return Total;
        }
    }
}
