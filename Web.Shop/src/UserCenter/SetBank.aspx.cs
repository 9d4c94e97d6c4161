/*
 * Lets a logged-in member view and set one bank account record of type 0. On first load, an
 * existing record is shown read-only with only the change button; when there is none, the empty
 * form shows only the submit button. To change a record, btnReset shows the second-password panel.
 * btnCheck compares that password's MD5 with the stored hash and reopens an empty editable form.
 * btnSubmit adds or updates the record and then reloads the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common.DEncrypt;
using VELTALIX.Shop.Common;

namespace Web.Shop.UserCenter
{
    public class SetBank : System.Web.UI.Page
    {
        #region 成员
        /// <summary>
        /// 会员ID
        /// </summary>
        private string m_UserID;
        #endregion

        #region 控件
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Web.Shop.UserControls.PageTop PageTop;
        protected Panel Panel1;
        protected TextBox txtName;
        protected TextBox txtBankCard;
        protected TextBox txtBankName;
        protected TextBox txtContact;
        protected Button btnSubmit;
        protected Button btnReset;
        protected Panel Panel2;
        protected Label lbTips;
        protected TextBox txtSecPwd;
        protected Button btnCheck;
        protected Web.Shop.UserControls.PageFoot PageFoot;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so each click handler has m_UserID; on
            // failure it ends the response.
            AuthenticateUser();
            if (!IsPostBack)
            {
                InitBox();
            }
        }
        #region 会员登陆验证
        /// <summary>
        /// Uses the cookie UserID when the browser supports cookies and the session value
        /// otherwise. On failure it sends the browser to login.aspx, relative to the current
        /// folder, with returl pointing back to this page, and then ends the response.
        /// </summary>
        private void AuthenticateUser()
        {
            bool Authenticated = false;
            if (Request.Browser.Cookies)
            {
                HttpCookie ck = Request.Cookies["dravivan"];
                if (ck != null && !string.IsNullOrEmpty(ck.Values["UserID"].ToString()))
                {
                    Authenticated = true;
                    m_UserID = ck.Values["UserID"].ToString();
                }

            }
            else
            {
                if (Session["dravivanUserID"] != null && !string.IsNullOrEmpty(Session["dravivanUserID"].ToString()))
                {
                    Authenticated = true;
                    m_UserID = Session["dravivanUserID"].ToString();
                }
            }
            if (!Authenticated)
            {
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/SetBank.aspx';</script>");
                Response.End();
            }
        }
        #endregion
        /// <summary>
        /// 初始化银行信息
        /// </summary>
        private void InitBox()
        {
            VELTALIX.Shop.BLL.UserToBank bllbank = new VELTALIX.Shop.BLL.UserToBank();
            // Looks up the record by user id and type 0; null means the user has no record yet.
            VELTALIX.Shop.Model.UserToBank modelbank = bllbank.GetModelByUserIDAndType(int.Parse(m_UserID), 0);
            if (modelbank != null)
            {
                txtBankCard.Text = modelbank.BankCard;
                txtBankName.Text = modelbank.BankName;
                txtName.Text = modelbank.UserName;
                txtContact.Text = modelbank.Contract;

                // The fields are locked and submit is hidden, so a saved account can only be
                // edited after btnCheck succeeds.
                txtBankCard.Enabled = false;
                txtBankName.Enabled = false;
                txtName.Enabled = false;
                txtContact.Enabled = false;

                //已经添加信息 隐藏提交按钮
                btnSubmit.Visible = false;


            }
            else
            {
                // With no record there is nothing to change, so only the submit button is offered.
                btnReset.Visible = false;
            }
           

        }

        /// <summary>
        /// 提交事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            VELTALIX.Shop.BLL.UserToBank bllbank = new VELTALIX.Shop.BLL.UserToBank();
            VELTALIX.Shop.Model.UserToBank modelbank = new VELTALIX.Shop.Model.UserToBank();
            modelbank.UserID = int.Parse(m_UserID);
            modelbank.UserName = txtName.Text;
            modelbank.BankName = txtBankName.Text;
            modelbank.BankCard = txtBankCard.Text;
            modelbank.Contract = txtContact.Text;
            // Adds a record when the user has none and otherwise updates it with the entered
            // values. Either way the page redirects to itself, so InitBox shows the stored record
            // read-only again.
            if (!bllbank.Exists(int.Parse(m_UserID)))
            {
                //不存在
                bllbank.Add(modelbank);
                MessageBox.ShowAndRedirect(this, "设置成功", "SetBank.aspx");
            }
            else
            {
                if (bllbank.Update(modelbank))
                {
                    //存在并成功
                    MessageBox.ShowAndRedirect(this, "修改成功", "SetBank.aspx");
                }
                else
                {
                    MessageBox.ShowAndRedirect(this, "修改失败", "SetBank.aspx");
                }
            }
        }

        /// <summary>
        /// 修改账号信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Swaps the form for the second-password panel; the form comes back only after
            // btnCheck succeeds.
            Panel2.Visible = true;
            Panel1.Visible = false;
        }

        /// <summary>
        /// 验证第三方密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCheck_Click(object sender, EventArgs e)
        {
            VELTALIX.Shop.BLL.Members bll = new VELTALIX.Shop.BLL.Members();
            VELTALIX.Shop.Model.Members model = bll.GetModel(int.Parse(m_UserID));
            string DEPwd = PageValidate.GetTrim(txtSecPwd.Text);
            // Hashes the trimmed input with the same MD5 helper used at registration and compares
            // it exactly to the stored hash text.
            if (DEncrypt.StringToMD5Hash(DEPwd) == model.SecPassWord)
            {
                btnSubmit.Visible = true;
                btnReset.Visible = false;
                Panel2.Visible = false;
                Panel1.Visible = true;
                // The form is cleared rather than prefilled, so the user must re-enter every field
                // before submitting.
                txtBankCard.Text ="";
                txtBankName.Text = "";
                txtName.Text = "";
                txtContact.Text = "";
                txtBankCard.Enabled = true;
                txtBankName.Enabled = true;
                txtName.Enabled = true;
                txtContact.Enabled = true;

            }
            else
            {
                MessageBox.Show(this, "您输入的二级密码错误");
            }
        }
        
    }
}
