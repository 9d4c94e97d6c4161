/*
 * Logs the user out when called with action=logout. It empties and ends the session, where
 * dravivanUserID is kept, and sends an expired dravivan cookie. It then alerts and redirects to
 * the home page by script.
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

namespace Web.Shop.UserCenter
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["action"] == "logout")
            {
                Session.Clear();//1.
                Session.Abandon();//3.
                Session["dravivanUserID"] = null; //4.
                Session.RemoveAll();//5.
                Session.Remove("dravivanUserID");//6.

                // A same-named cookie dated a year back makes the browser delete its dravivan
                // cookie; no values are needed on it.
                HttpCookie cookie = new HttpCookie("dravivan");
                DateTime Sdate = System.DateTime.Now;
                cookie.Expires = Sdate.AddYears(-1);
                HttpContext.Current.Response.Cookies.Add(cookie);

                Response.Write("<script language='javascript'>alert('成功安全退出');window.location.href='/default.aspx';</script>");
            }
        }
    }
}
