/*
 * Edits or creates one payment method. Page_Load reloads the entity from the "id" query value on
 * every request, postbacks included, so btnSave_Click writes the form onto that same entity. The
 * form is filled only on the first request. Saving requires four fields, and the entity's ID then
 * decides whether to Update (edit permission) or Add (add permission). Every outcome shows a
 * message, and success returns to List.aspx.
 */
using System;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.PayMethod
{
    public partial class Edit : ManagePage
    {
        private VELTALIX.Shop.BLL.PayMethod pm = new VELTALIX.Shop.BLL.PayMethod();
        /// <summary>
        /// Starts as a new model, so without an id the page works on an empty entity, and saving
        /// takes the add branch unless its ID is above zero.
        /// </summary>
        private VELTALIX.Shop.Model.PayMethod Ent_pm = new VELTALIX.Shop.Model.PayMethod();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("支付方式", "浏览");
                // The entity is not kept in view state, so this reload must also happen on
                // postbacks; a non-numeric id makes int.Parse throw into the catch below.
                if(!string.IsNullOrEmpty(Request.QueryString["id"]))
                Ent_pm=pm.GetModel(int.Parse(Request.QueryString["id"]));
                if (!Page.IsPostBack)
                {
                    BindPm();
                }
            }
            catch (Exception ex)
            {
                // Any failure here, a missing browse permission included, shows its message and
                // sends the user back to List.aspx.
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
            }
        }
        /// <summary>
        /// 绑定支付方式
        /// </summary>
        private void BindPm()
        {
            // When GetModel yields null, the form is left blank.
            if (Ent_pm != null)
            {
                tbxName.Text = Ent_pm.Pname;
                tbxSysName.Text = Ent_pm.SysName;
                txtUID.Text = Ent_pm.UID;
                tbxAccount.Text = Ent_pm.Account;
                tbxCertKey.Text = Ent_pm.CertKey;
                tbxServerUrl.Text = Ent_pm.ServerURL;
                tbxReturnUrl.Text = Ent_pm.ReturnURL;
                tbxNotifyUrl.Text = Ent_pm.NotifyURL;
                tbxCharset.Text = Ent_pm.Charset;
                chkIsEnable.Checked = Ent_pm.IsEnable;
                
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {   
            // With a null entity, the save click does nothing.
            if (Ent_pm != null)
            {
                Ent_pm.Pname = tbxName.Text.Trim();
                Ent_pm.SysName = tbxSysName.Text.Trim();
                Ent_pm.Account = tbxAccount.Text.Trim();
                Ent_pm.UID = txtUID.Text.Trim();
                Ent_pm.CertKey = tbxCertKey.Text.Trim();
                Ent_pm.ServerURL = tbxServerUrl.Text.Trim();
                Ent_pm.ReturnURL = tbxReturnUrl.Text.Trim();
                Ent_pm.NotifyURL = tbxNotifyUrl.Text.Trim();
                Ent_pm.Charset = tbxCharset.Text.Trim();
                Ent_pm.IsEnable = chkIsEnable.Checked;
                // Name, system name, account and key are required after trimming; UID, the three
                // URLs and the charset may be empty.
                if (Ent_pm.Pname != "" && Ent_pm.SysName != "" && Ent_pm.Account != "" &&
                    Ent_pm.CertKey != "")
                {
                    try
                    {
                        // A positive ID means an existing record, so it is updated; otherwise it
                        // is added. Each branch checks its own permission, and a refusal lands in
                        // the catch below.
                        if (Ent_pm.ID > 0)
                        {
                            CheckPower("支付方式", "修改");
                            if (pm.Update(Ent_pm))
                            {
                                MessageBox.ShowAndRedirect(this, "修改成功！", "List.aspx");
                            }
                            else
                                MessageBox.Show(this, "修改失败！");
                        }
                        else
                        {
                            CheckPower("支付方式", "添加");
                            // Add reports success with a positive number and failure with zero or
                            // less.
                            if (pm.Add(Ent_pm) > 0)
                            {
                                MessageBox.ShowAndRedirect(this, "添加成功！", "List.aspx");
                            }
                            else
                                MessageBox.Show(this, "添加失败！");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
                    }
                }
                else
                {
                    MessageBox.Show(this, "请正确填写支付接口信息！");
                }
            }
        }
    }
}
