/*
 * User-center deposit page. Every request first confirms a logged-in user through the dravivan
 * cookie, or through the session for browsers without cookie support. Without one, it stops with a
 * login redirect script. The first GET then shows that user's balance.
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


namespace Web.Shop.UserCenter
{
    public partial class Deposit : System.Web.UI.Page
    {
        private string m_UserID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The client script's return value decides whether the image button submits; returning
            // false cancels the postback.
            imgPay.Attributes.Add("onclick", "return CheckDepositValue();");
            // Runs before the IsPostBack check so postbacks are checked too, and it must set
            // m_UserID before the balance lookup below.
            AuthenticateUser();
            if (!IsPostBack)
            {
                //初始化
                LitealYuE.Text = Web.Shop.Data.User_BaseInfo.GetUserBalance(m_UserID);
            }
        }
        /// <summary>
        /// 验证用户登陆,验证通过获取用户ID
        /// </summary>
        private void AuthenticateUser()
        {
            bool m_Qualified = false;
            // Browser.Cookies reports whether the browser type supports cookies, not whether this
            // cookie was sent; such a browser is never checked against the session.
            if (Request.Browser.Cookies)
            {
                HttpCookie mobj_UserCookie = Request.Cookies["dravivan"];
                if (mobj_UserCookie != null && !string.IsNullOrEmpty(mobj_UserCookie.Values["UserID"].ToString()))
                {
                    m_Qualified = true;
                    m_UserID = mobj_UserCookie.Values["UserID"].ToString();
                }
            }
            else
            {
                if (Session["dravivanUserID"] != null
                    && !string.IsNullOrEmpty(Session["dravivanUserID"].ToString())
                    )
                {
                    m_Qualified = true;
                    m_UserID = Session["dravivanUserID"].ToString();
                }
            }
            if (!m_Qualified)
            {
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/Deposit.aspx';</script>");
                // Response.End stops the request here, so an unauthenticated call never reaches
                // the balance read.
                Response.End();
            }
        }
        /// <summary>
        /// 支付宝充值会员余额
        /// </summary>
        protected void imgPay_Click(object sender, ImageClickEventArgs e)
        {

        }
    }
}
