/*
 * Lists the members a signed-in user has spread to and, on request, the order details of one of
 * them. The user's own Signed value selects rows whose Spreader matches it, shown one pager page
 * at a time. A ShowOrder command from a list row binds that row's details into a second repeater
 * and swaps the list panel for the detail panel. LinkButton1 swaps them back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

using Wuqi.Webdiyer;
namespace Web.Shop.UserCenter
{
    public partial class SpreadRecord : System.Web.UI.Page
    {
        private string m_UserID;
        /// <summary>
        /// Public and created per page instance; the detail command uses it to fetch records.
        /// </summary>
        public VELTALIX.Shop.BLL.S_Record srd = new VELTALIX.Shop.BLL.S_Record();
        protected void Page_Load(object sender, EventArgs e)
        {
            AuthenticateUser();
            if (!IsPostBack)
            {
                this.rptSpreadBind();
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
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/userCenter/home.aspx';</script>");
                Response.End();
            }
        }

        // 绑定数据
        private void rptSpreadBind()
        {
            VELTALIX.Shop.BLL.Members bll = new VELTALIX.Shop.BLL.Members();
            VELTALIX.Shop.Model.Members model = bll.GetModel(int.Parse(m_UserID));            
            string ODBy = "UID asc";
            // Doubling single quotes keeps the value inside the SQL string literal, and + "" turns
            // a null Signed into an empty string: ab'c becomes Spreader='ab''c'.
            string strWhere = "Spreader='" + (model.Signed + "").Replace("'", "''") + "'";
            int pageMinIndex = (this.Pager.CurrentPageIndex - 1) * this.Pager.PageSize + 1;
            int pageMaxIndex = this.Pager.CurrentPageIndex * this.Pager.PageSize;
            // The count and the page use the same filter, so the pager's page total matches the
            // rows listed.
            this.Pager.RecordCount = bll.GetRecordCount(strWhere);
            
            // The current user's ID is passed as an extra argument to the paged query.
            this.rptSpreadList.DataSource = bll.GetListByPager(strWhere,ODBy,pageMinIndex,pageMaxIndex,int.Parse(m_UserID));
            this.rptSpreadList.DataBind();
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.rptSpreadBind();
        }

        protected void rptSpreadList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "ShowOrder")
            {
                // Convert.ToInt32 makes the command argument a number before it is joined into the
                // filter; a non-numeric argument throws.
                string strWhere = "sSendID=" + System.Convert.ToInt32(e.CommandArgument);
                string ODBy = "";
                // The detail page range comes from the second pager, AspNetPager1, not from the
                // list pager.
                int pageMinIndex = (this.AspNetPager1.CurrentPageIndex - 1) * this.AspNetPager1.PageSize + 1;
                int pageMaxIndex = this.AspNetPager1.CurrentPageIndex * this.AspNetPager1.PageSize;

                this.rptOrderDetails.DataSource = srd.GetListByPage(strWhere,ODBy,pageMinIndex,pageMaxIndex);
                this.rptOrderDetails.DataBind();

                this.detailPanel.Visible = true;
                this.PanelList.Visible = false;
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            this.detailPanel.Visible = false;
            this.PanelList.Visible = true;
        }
    }
}
