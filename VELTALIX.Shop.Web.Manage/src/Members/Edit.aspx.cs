/*
 * Shows a member's account details and lets an administrator reset the login or secondary password
 * and switch the account state. Page_Load checks the browse permission and loads the member named
 * by the UserID query value into mmb on every request, postbacks included. BindUser fills the
 * labels only on first display. btnSave_Click then changes that freshly loaded model and writes it
 * back through Members.Update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.Members
{
    public class Edit : ManagePage
    {
        protected Label lblName;
        protected Label lblAccountNum;
        protected TextBox txPassword;
        protected TextBox txCofferPassword;
        protected RadioButtonList rblGender;
        protected RadioButtonList rblIsEnable;
        protected Label lblLoginNum;
        protected Label lblLastLoginDate;
        protected Label lblLastLoginIp;
        protected Button btnSave;

        /// <summary>
        /// mmb starts as a newly constructed model and is replaced only when a UserID is present.
        /// The save handler acts only when its UID is positive.
        /// </summary>
        VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        VELTALIX.Shop.Model.Members mmb = new VELTALIX.Shop.Model.Members();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //权限认证
                CheckPower("会员管理", "浏览");

                // On a postback this runs before the save click handler, so the handler edits the
                // current stored record, and fields the form does not touch are written back as
                // loaded.
                if (!string.IsNullOrEmpty(Request.QueryString["UserID"]))
                {
                    int UserID = int.Parse(Request.QueryString["UserID"]);

                    mmb = mb.GetModel(UserID);

                }
                if (!IsPostBack)
                {
                    BindUser();
                }
            }
            catch (Exception ex)
            {
                // A permission refusal, a non-numeric UserID or a failed lookup all end here and
                // send the user to the admin home page with the exception message.
                VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        /// <summary>
        /// 绑定会员
        /// </summary>
        private void BindUser()
        {
            if (mmb.UID > 0)
            {
                lblName.Text = mmb.Account;
                lblAccountNum.Text = mmb.Signed;

                lblLastLoginDate.Text = mmb.LastLoginDate.ToString();
                lblLastLoginIp.Text = mmb.LastLoginIP;
                lblLoginNum.Text = mmb.LoginTimes.ToString();
                // The radio item is chosen by its value, so the state number is turned into text
                // to match the items' values.
                rblIsEnable.SelectedValue = mmb.State.ToString();

              
            }
        }


        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("会员管理", "修改");
            }
            catch (Exception ex)
            {
                VELTALIX.Shop.Common.MessageBox.Show(this, ex.Message);
                return;
            }
            string Password = txPassword.Text.Trim();
            string CofferPassword = txCofferPassword.Text.Trim();
            int IsEnable = int.Parse(rblIsEnable.SelectedValue);

            // A blank password box keeps the stored value. Only a non-blank entry is replaced with
            // the result of StringToMD5Hash, and the secondary password follows the same rule.
            if (Password != "")
            {
                mmb.PassWord = VELTALIX.Shop.Common.DEncrypt.DEncrypt.StringToMD5Hash(Password);
            }
            if (CofferPassword != "")
            {
                mmb.SecPassWord = VELTALIX.Shop.Common.DEncrypt.DEncrypt.StringToMD5Hash(CofferPassword);
            }
            mmb.State = IsEnable;
            // Without a loaded member, nothing is saved and no message appears.
            if (mmb.UID > 0)
            {
                if (mb.Update(mmb))
                {
                    VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, "修改成功", "List.aspx");
                }
                else
                {
                    VELTALIX.Shop.Common.MessageBox.Show(this, "修改失败");
                }
            }
        }
    }
}
