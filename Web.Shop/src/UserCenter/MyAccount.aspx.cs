/*
 * Shows and saves the signed-in user's profile. Page_Load first resolves the user ID, then on
 * every request loads both the member record and its extra-info record, so the save handler
 * updates the same objects the form was filled from. The first visit fills the form from them. The
 * save handler validates the birthday, writes the extra info (adding a row when none exists) and
 * the member email, then reloads the page by script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;

namespace Web.Shop.UserCenter
{
    public partial class MyAccount : System.Web.UI.Page
    {
        private string m_UserID;
        private string m_ActionName;
        /// <summary>
        /// Both initial objects are replaced in Page_Load. mi can become null when the user has no
        /// extra-info row, and the save path relies on that to choose between Add and Update.
        /// </summary>
        private VELTALIX.Shop.Model.MembersInfo mi = new VELTALIX.Shop.Model.MembersInfo();
        private VELTALIX.Shop.Model.Members ms = new VELTALIX.Shop.Model.Members();

        protected void Page_Load(object sender, EventArgs e)
        {
            // It must run first: it sets m_UserID, or writes a redirect script and ends the
            // response, before int.Parse uses the ID.
            AuthenticateUser();
            mi = new VELTALIX.Shop.BLL.MembersInfo().GetModel(int.Parse(m_UserID));
            ms = new VELTALIX.Shop.BLL.Members().GetModel(int.Parse(m_UserID));

            if (!IsPostBack)
            {
                VELTALIX.Shop.Common.Utils.SetShopCartCode();
                this.GetUserInfo();

            }
        }      
        
        // 验证用户所属
        private void AuthenticateUser()
        {
            bool isExists = false;
            // When the browser reports cookie support only the cookie is consulted and the session
            // key is ignored; otherwise only the session is.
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
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/Home.aspx';</script>");
                Response.End();
            }
        }

        private void GetUserInfo()
        {

            try
            {
                // The branch tests mi, but ms is read in both branches. Without extra info both
                // lists default to value 1 and the birthday box is left as it is.
                if (mi != null)
                {
                    this.LiteralAcc.Text = ms.Account;
                    this.txtUserMobile.Value = mi.MobilePhone;
                    this.txtUserTel.Value = mi.HomePhone;
                    this.txtUserMail.Value = ms.Email;
                    this.LiteralZhiYe.Text = Web.Shop.UserControls.DropDownList.DropDownListZhiYe(mi.WorkRange);
                    this.LiteralSex.Text = Web.Shop.UserControls.DropDownList.DropDownListUserSex(mi.Sex.ToString());
                    // Birthday is set last, so if its parse throws, the empty catch still leaves
                    // the earlier fields filled.
                    this.txtUserBirthday.Value = DateTime.Parse(mi.Birthday.ToString()).ToString("yyyy-MM-dd");
                }
                else
                {
                    this.LiteralAcc.Text = ms.Account;
                    this.txtUserMobile.Value = "";
                    this.txtUserTel.Value = "";
                    this.txtUserMail.Value = ms.Email;
                    this.LiteralZhiYe.Text = Web.Shop.UserControls.DropDownList.DropDownListZhiYe("1");
                    this.LiteralSex.Text = Web.Shop.UserControls.DropDownList.DropDownListUserSex("1");
                }
            }
            catch
            {
               
            }
        }

        protected void imgUpdate_Click(object sender, ImageClickEventArgs e)
        {
            // The two list values are read straight from the posted form by name, not from a
            // server control.
            string DropDownZhiYe = PageValidate.GetTrim(Request["DropDownZhiYe"]);
            string DropDownUserSex = PageValidate.GetTrim(Request["DropDownUserSex"]);
            string txtUserMobile = PageValidate.GetTrim( this.txtUserMobile.Value);
            string txtUserTel = PageValidate.GetTrim( this.txtUserTel.Value );
            string txtUserMail = PageValidate.GetTrim( this.txtUserMail.Value) ;
            string txtUserBirthday = PageValidate.GetTrim( this.txtUserBirthday.Value );
            DateTime birthday;
            // An unparsable birthday stops the save before anything is written; input such as
            // 1990-01-31 passes.
            if (!DateTime.TryParse(txtUserBirthday, out birthday))
            {
                MessageBox.Show(this, "请输入正确的生日，如 1990-01-31");
                return;
            }

            ms.Email = PageValidate.GetTrim(txtUserMail);

            if (mi == null)
            {
                VELTALIX.Shop.Model.MembersInfo newmi = new VELTALIX.Shop.Model.MembersInfo();
                newmi.WorkRange = PageValidate.GetTrim(DropDownZhiYe);
                // The posted sex value must be an integer string for int.Parse to succeed.
                newmi.Sex = int.Parse(PageValidate.GetTrim(DropDownUserSex));
                newmi.MobilePhone = PageValidate.GetTrim(txtUserMobile);
                newmi.HomePhone = PageValidate.GetTrim(txtUserTel);
                newmi.Birthday = birthday;
                newmi.UID = int.Parse(m_UserID);
                new VELTALIX.Shop.BLL.MembersInfo().Add(newmi);
            }
            else
            {
                mi.WorkRange = PageValidate.GetTrim(DropDownZhiYe);
                mi.Sex = int.Parse(PageValidate.GetTrim(DropDownUserSex));
                mi.MobilePhone = PageValidate.GetTrim(txtUserMobile);
                mi.HomePhone = PageValidate.GetTrim(txtUserTel);
                mi.Birthday = birthday;
                new VELTALIX.Shop.BLL.MembersInfo().Update(mi);
            }
            // The member row is updated in both cases, carrying the new email; the script then
            // shows a message and reloads the page.
            new VELTALIX.Shop.BLL.Members().Update(ms);
            Response.Write("<script language='javascript'>alert('修改成功');window.location.href='/userCenter/MyAccount.aspx';</script>");
        }
    }
}
