/*
 * Manages a logged-in member's delivery addresses on one page, driven by the action and dID query
 * values. Page_Load first resolves the member id from a cookie or the session. For edit, default
 * and del it then validates the id, and for edit and del it also checks ownership, before filling
 * the form, setting the default or deleting. The default and del actions write a script that
 * alerts and reloads the page. On the first load the address list is rendered as HTML rows whose
 * edit, delete and default links lead back into these same actions, and the button saves the form
 * according to the current action.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using Web.Shop.Data;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;
using System.Text;

namespace Web.Shop.UserCenter
{
    public partial class DeliveryAddress : Page
    {
        /// <summary>
        /// uc serves every address query and change on this page; udEnt is filled by the button
        /// handler and passed to add or update.
        /// </summary>
        private Web.Shop.Data.UserCenter uc = new Web.Shop.Data.UserCenter();
        private VELTALIX.Shop.Model.DeliveryUserAddress udEnt = new VELTALIX.Shop.Model.DeliveryUserAddress();
        // 定义变量
        private string m_UserID;
        /// <summary>
        /// Both are read from the query string on every request, postbacks included, so the button
        /// handler sees the same action and address id as the page that rendered the form.
        /// </summary>
        private string m_ActionName;
        private string m_DaID;

        protected void Page_Load(object sender, EventArgs e)
        {
            m_ActionName = Request.QueryString["action"];
            if (string.IsNullOrEmpty(m_ActionName))
                m_ActionName = "add";
            
            m_DaID = Request.QueryString["dID"];
            // The client-side check runs before the postback; a false return from the handler
            // cancels the submit.
            imgAdd.Attributes.Add("onclick", "return AddressInputCheck();");

            // Runs before any action so that m_UserID is set for the ownership checks; without a
            // login it ends the response.
            AuthenticateUser();

            #region 编辑地址
            
            // 编辑地址信息
            if (m_ActionName == "edit")
            {
                // 判断ID号是否合法，且是本人的地址
                if (!string.IsNullOrEmpty(m_DaID) && (!PageValidate.IsNumber(m_DaID) || !IsOwnAddress(m_DaID)))
                {
                    // An empty dID skips this check entirely. Only a non-numeric id, or one whose
                    // row does not belong to this member, ends the request here.
                    Response.Write("非法访问，操作被终止");
                    Response.End();
                }
                else if (!IsPostBack)
                {
                    // 读取现有的数据信息
                    GetModelInfo();
                }
            }
            #endregion 编辑地址

            #region 默认地址

            // This branch checks only that the id is numeric; SetDefault then passes both the
            // member id and the address id to the data call.
            if (m_ActionName == "default")
            {
                // 判断ID号是否合法
                if (!string.IsNullOrEmpty(m_DaID) && !PageValidate.IsNumber(m_DaID))
                {
                    Response.Write("非法访问，操作被终止");
                    Response.End();
                }
                else
                {
                    // 设为默认地址
                    SetDefault(m_DaID);
                }
            }
            #endregion 默认地址

            #region 删除地址
            if (m_ActionName == "del")
            {
                // 判断ID号是否合法，且是本人的地址
                if (!string.IsNullOrEmpty(m_DaID) && (!PageValidate.IsNumber(m_DaID) || !IsOwnAddress(m_DaID)))
                {
                    Response.Write("非法访问，操作被终止");
                    Response.End();
                }
                else
                {
                    // 删除地址
                    Del(m_DaID);
                }
            }
            #endregion 删除地址
            
            // Also reached after default and del, so their script output is followed by the
            // rendered page.
            if (!IsPostBack)
            {
                GetAddList();
            }
        }

        /// <summary>
        /// The three area selectors are rebuilt from the six-digit AreaCode: for 110105 the
        /// province is 110000, the city 110100 and the district the full code.
        /// </summary>
        private void GetModelInfo()
        {
            DataTable dt = new DataTable();
            dt = uc.User_DeliveryAddress_Table(m_DaID);
            // The form is filled only when exactly one row matches; otherwise its fields stay as
            // they were.
            if (dt.Rows.Count == 1)
            {
                this.txtDA_UserName.Value = PageValidate.GetTrim(dt.Rows[0]["UserName"].ToString());
                this.txtDropDownListState.Value = dt.Rows[0]["AreaCode"].ToString().Substring(0, 2) + "0000";
                this.txtDropDownListCity.Value = dt.Rows[0]["AreaCode"].ToString().Substring(0, 4) + "00";
                this.txtDropDownListCityState.Value = dt.Rows[0]["AreaCode"].ToString();
                this.txtDA_AreaCodeInfo.Value = PageValidate.GetTrim(dt.Rows[0]["AreaCodeInfo"].ToString());
                this.txtPhone.Value = PageValidate.GetTrim(dt.Rows[0]["Phone"].ToString());
                this.txtDA_Mobile.Value = PageValidate.GetTrim(dt.Rows[0]["Mobile"].ToString());

            }
            dt.Dispose();
        }

        /// <summary>
        /// Whether address daID belongs to the logged-in member.
        /// </summary>
        private bool IsOwnAddress(string daID)
        {
            // The comparison is made on text, so the id from the cookie or session must equal the
            // UserID column's string form exactly.
            DataTable dt = uc.User_DeliveryAddress_Table(daID);
            return dt.Rows.Count == 1 && dt.Rows[0]["UserID"].ToString() == m_UserID;
        }

        /// <summary>
        /// The browser's declared cookie support picks the source: the UserID value of the login
        /// cookie when it is declared, the session entry otherwise. Only one of the two sources is
        /// consulted.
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
                // The script sends the user to the login page with a return URL back to this page,
                // and Response.End stops the rest of Page_Load.
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/DeliveryAddress.aspx';</script>");
                Response.End();
            }
        }

        protected void imgAdd_Click(object sender, ImageClickEventArgs e)
        {
            string userName = PageValidate.GetTrim(this.txtDA_UserName.Value);
            // The district code is read from the posted select named DropDownListCityState, as
            // built by the drop-down helper, not from the hidden field.
            string cityState = Request["DropDownListCityState"];
            string addInfo = PageValidate.GetTrim(this.txtDA_AreaCodeInfo.Value);
            string phone = PageValidate.GetTrim(this.txtPhone.Value);
            string mobile = PageValidate.GetTrim(this.txtDA_Mobile.Value);

            try
            {
                udEnt.AreaCode = cityState;
                udEnt.AreaCodeInfo = addInfo;
                udEnt.UserName = userName;
                udEnt.Phone = phone;
                udEnt.Mobile = mobile;

                // The action from the query string chooses insert or update; any other action
                // saves nothing and shows nothing.
                if (m_ActionName == "add")
                {
                    // New addresses start as non-default, and the owner is taken from the login
                    // rather than from the form.
                    udEnt.Default = 0;
                    udEnt.UserID = int.Parse(m_UserID);
                    uc.User_DeliveryAddress_Add(udEnt);
                    Response.Write("<script language='javascript'>alert('添加成功');window.location.href='/UserCenter/DeliveryAddress.aspx';</script>");
                }
                else if (m_ActionName == "edit")
                {
                    // int.Parse throws for an empty or non-numeric dID, and the catch below shows
                    // the exception message instead.
                    udEnt.ID = int.Parse(m_DaID);
                    uc.User_DeliveryAddress_Update(udEnt);
                    Response.Write("<script language='javascript'>alert('修改成功');window.location.href='/UserCenter/DeliveryAddress.aspx';</script>");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        private void GetAddList()
        {
            DataTable dt = new DataTable();
            dt = uc.User_DeliveryAddress_List(m_UserID);
            StringBuilder strListTable = new StringBuilder();
            int rowCount = dt.Rows.Count;
            if (rowCount>0)
            {
                string adds = string.Empty;
                string isDefault = string.Empty;
                for (int i=0;i<rowCount;i++)
                {
                    // The display address is the area name from GetAreaCN followed by the
                    // free-text detail.
                    adds = uc.GetAreaCN(dt.Rows[i]["AreaCode"].ToString()) + dt.Rows[i]["AreaCodeInfo"];
                    if (dt.Rows[i]["Default"].ToString() == "1")
                    {
                        isDefault = "(默认收货地址)";
                    }
                    else
                    {
                        isDefault = "";
                    }
                    strListTable.Append("<tr><td width=\"6\"></td>");
                    // Member-entered fields are HTML-encoded; the default label and the ID in the
                    // links are appended as they are.
                    strListTable.Append("<td width=\"62\" valign=\"top\">" + HttpUtility.HtmlEncode(dt.Rows[i]["UserName"].ToString()) + "</td>");
                    strListTable.Append("<td width=\"285\" valign=\"top\">" + HttpUtility.HtmlEncode(adds) + isDefault + "</td>");
                    strListTable.Append("<td width=\"104\" valign=\"top\">" + HttpUtility.HtmlEncode(dt.Rows[i]["Phone"].ToString()) + "</td>");
                    strListTable.Append("<td width=\"100\" valign=\"top\">" + HttpUtility.HtmlEncode(dt.Rows[i]["Mobile"].ToString()) + "</td>");
                    strListTable.Append("<td width=\"170\" align=\"left\" valign=\"top\">");
                    strListTable.Append("<a href=\"/UserCenter/DeliveryAddress.aspx?action=edit&dID=" + dt.Rows[i]["ID"] + "\">");
                    strListTable.Append("<img src=\"/images/addUpdate.gif\" /></a>");
                    strListTable.Append("<a href=\"/UserCenter/DeliveryAddress.aspx?action=del&dID=" + dt.Rows[i]["ID"] + "\">");
                    strListTable.Append("删除</a>");
                    strListTable.Append("<a href=\"/UserCenter/DeliveryAddress.aspx?action=default&dID=" + dt.Rows[i]["ID"] + "\">");
                    strListTable.Append("设为默认</a>");
                    strListTable.Append("</td></tr>");
                }
            }
            // When the member has no addresses, the literal is set to an empty string.
            this.LiteralAddList.Text = strListTable.ToString();
            dt.Dispose();
        }

        private void SetDefault(string daID)
        {
            // Both the member id and the address id go to the data call, followed by a script that
            // alerts and reloads the page.
            uc.User_DeliveryAddress_Default(m_UserID, daID);
            Response.Write("<script language='javascript'>alert('设置成功');window.location.href='/UserCenter/DeliveryAddress.aspx';</script>");
        }

        private void Del(string daID)
        {
            // Only the address id is passed; ownership was checked in Page_Load before this call.
            uc.User_DeliveryAddress_Del(daID);
            Response.Write("<script language='javascript'>alert('删除成功');window.location.href='/UserCenter/DeliveryAddress.aspx';</script>");
        }
    }
}
