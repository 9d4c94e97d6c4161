/*
 * Lists the signed-in user's messages, filtered to read or unread, in a paged repeater. Each
 * request resolves the user ID and recounts read and unread messages into public fields for the
 * page to show. The current filter string is kept in view state, so the two filter buttons set it
 * and paging reuses it. The first visit starts with unread messages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;
using Wuqi.Webdiyer;
using VELTALIX.Shop.BLL;

namespace Web.Shop.UserCenter
{
    public partial class MyMessage : System.Web.UI.Page
    {
        VELTALIX.Shop.BLL.Message msg = new VELTALIX.Shop.BLL.Message();
        private string m_UserID;
        /// <summary>
        /// View state key under which the active filter is stored across postbacks.
        /// </summary>
        private const string vsKey = "a";
        public int read = 0;
        public int unread = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            AuthenticateUser();
            string userName = HttpContext.Current.User.Identity.Name;
            // The ID is parsed to an int before it is joined into the clause, so a non-numeric
            // stored value throws here.
            read = msg.GetRecordCount(" isRead='true' and UserID=" + int.Parse(m_UserID));
            unread = msg.GetRecordCount(" isRead='false' and UserID=" + int.Parse(m_UserID));
            if (!Page.IsPostBack)
            {
                string strWhere = " isRead='false' and UserID=" + int.Parse(m_UserID);
                ViewState[vsKey] = strWhere;
                rptMessageBind(strWhere);
            }
        }

        // 验证用户所属
        private void AuthenticateUser()
        {
            
            bool isExists = false;
            if (Request.Browser.Cookies)
            {
                HttpCookie myCookie = Request.Cookies["dravivan"];
                if (myCookie != null && !string.IsNullOrEmpty(myCookie.Values["UserID"].ToString()))
                {
                    isExists = true;
                    m_UserID = myCookie.Values["UserID"].ToString();
                }
            }
            else
            {
                if (Session["dravivanUserID"] != null && !string.IsNullOrEmpty(Session["dravivanUserID"].ToString()))
                {
                    isExists = true;
                    m_UserID = Session["dravivanUserID"].ToString();
                }
            }
            if (!isExists)
            {
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/MyMessage.aspx';</script>");
                Response.End();
            }
        }

        private void rptMessageBind(string strwhere)
        {
            string strWhere = strwhere;       
            string strWhereUser = " UserID=" + int.Parse(m_UserID);
            string ODBy = " ID desc";
            // Page 2 with size 20 gives rows 21 to 40; the bound is inclusive and pages start at
            // 1.
            int pageMinIndex = (this.Pager.CurrentPageIndex - 1) * this.Pager.PageSize + 1;
            int pageMaxIndex = this.Pager.CurrentPageIndex * this.Pager.PageSize;
            Pager.RecordCount = msg.GetRecordCount(strWhereUser);
            rptMessage.DataSource = msg.GetListByPage(strWhere, ODBy, pageMinIndex, pageMaxIndex);
            rptMessage.DataBind();
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // After a postback the filter comes back from view state; if it is missing, an empty
            // filter is passed.
            rptMessageBind(ViewState[vsKey] == null ? "" : (string)ViewState[vsKey]);
        }

        protected void lBtnRead_Click(object sender, EventArgs e)
        {
            // Saving the filter before binding makes later page changes keep showing read
            // messages.
            string strWhere = " isRead='true' and UserID=" + int.Parse(m_UserID);
            ViewState[vsKey] = strWhere;
            rptMessageBind(strWhere);
        }

        protected void lBtnNoRead_Click(object sender, EventArgs e)
        {
            string strWhere = " isRead='false' and UserID=" + int.Parse(m_UserID);
            ViewState[vsKey] = strWhere;
            rptMessageBind(strWhere);
        }
    }
}
