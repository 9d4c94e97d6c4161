/*
 * Shows the logged-in member's cart and a checkout button. Once the login is resolved, the cart
 * markup comes from ShoppingCart.GetShopCartList. The session value allTotal then decides the
 * button. A usable total links to orderAdd.aspx with the DES-encrypted total in the query string;
 * otherwise the button only shows an alert that the cart is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Web.Shop.Data;
using VELTALIX.Shop.Common;

namespace Web.Shop
{
    public partial class shoppingCart : Page
    {
        private string m_UserID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // 验证是否是合法的登陆用户
            AuthenticateUser();

            // 购物车显示列表
            this.LiteralShopCart.Text = ShoppingCart.GetShopCartList(m_UserID);

            // 显示去结算按钮
            try
            {
                // A missing allTotal entry makes ToString throw, and the catch below turns that
                // into the empty-cart button.
                string allTotal = Session["allTotal"].ToString();
                // The totals 0 and 18, and an empty string, are all treated as having nothing to
                // order.
                if (allTotal == "0" || allTotal == "18" || string.IsNullOrEmpty(allTotal))
                {
                    LiteralAddOrder.Text = "<a href=\"javascript:\" onclick=\"alert('购物车暂时没有数据')\" class=\"btn\"><img src=\"/images/shopping/cart_bg38.gif\" /></a>";
                }
                else
                {
                    // The total is encrypted before it goes into the link, so it does not appear
                    // in the URL as plain text.
                    LiteralAddOrder.Text = "<a href=\"orderAdd.aspx?total=" + VELTALIX.Shop.DBUtility.DESEncrypt.Encrypt(Session["allTotal"].ToString()) + "\" class=\"btn\"><img src=\"/images/shopping/cart_bg38.gif\" /></a>";
                }
            }
            catch
            {
                LiteralAddOrder.Text = "<a href=\"javascript:\" onclick=\"alert('购物车暂时没有数据')\" class=\"btn\"><img src=\"/images/shopping/cart_bg38.gif\" /></a>";
            }
        }

        /// <summary>
        /// Cookie when the browser declares cookie support, session otherwise. Without a login, a
        /// script redirects to the login page and the response ends.
        /// </summary>
        private void AuthenticateUser()
        {
            bool IsLogin = false;

            if (Request.Browser.Cookies)
            {
                // 有Cookies取cookies
                HttpCookie httpCookie = Request.Cookies["dravivan"];
                if (httpCookie != null)
                {
                    if (!string.IsNullOrEmpty(httpCookie.Values["UserID"].ToString()))
                    {
                        IsLogin = true;
                        m_UserID = httpCookie.Values["UserID"].ToString();
                    }
                }
            }
            else
            {
                // 没有Cookies取Session
                if (Session["dravivanUserID"] != null)
                {
                    if (!string.IsNullOrEmpty(Session["dravivanUserID"].ToString()))
                    {
                        IsLogin = true;
                        m_UserID = Session["dravivanUserID"].ToString();
                    }
                }
            }

            if (!IsLogin)
            {
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='/UserCenter/Login.aspx?returl=/UserCenter/Home.aspx';</script>");
                Response.End();
            }
        }
    }
}
