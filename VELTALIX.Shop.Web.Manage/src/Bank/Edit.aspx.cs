/*
 * Add-or-edit form for one bank record. Page_Load checks browse permission and, when the query
 * string has an id, reloads that record into Ent_bank on each request, postbacks included. On
 * first load, BindBank copies the record into the controls. btnSave_Click writes the controls back
 * onto the same Ent_bank, validates them, and then updates or adds depending on whether Id is
 * above zero, checking the matching permission first. An exception from loading or saving shows
 * its message and redirects to the admin main page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.Bank
{
    public partial class Edit : ManagePage
    {
        VELTALIX.Shop.BLL.Bank bank = new VELTALIX.Shop.BLL.Bank();
        /// <summary>
        /// Page fields do not survive between requests, so Page_Load replaces this object on every
        /// load that carries an id. Without an id, a save works on this fresh model, and its Id
        /// decides between add and update.
        /// </summary>
        Model.Bank Ent_bank = new Model.Bank();
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("银行管理", "浏览");

                // This also runs on postback, so btnSave_Click edits the stored record rather than
                // an empty one. A non-numeric id makes int.Parse throw, and the catch below
                // reports it.
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    Ent_bank = bank.GetModel(int.Parse(Request.QueryString["Id"]));
                }
                // Binding only on the first load keeps the values the user typed from being
                // overwritten before btnSave_Click reads them.
                if (!Page.IsPostBack)
                {
                    BindBank();
                }
            }
            catch (Exception err)
            {
                MessageBox.ShowAndRedirect(this, err.Message, "../AdminMain.aspx");
            }
        }
        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindBank()
        {
            // When Ent_bank is null the controls are left empty.
            if (Ent_bank != null)
            {
                this.tbxName.Text = Ent_bank.BankName;
                this.tbxCode.Text = Ent_bank.Code;
                this.tbxSysName.Text = Ent_bank.SysName;
                this.tbxDailyLimit.Text = Ent_bank.DailyLimit.ToString();
                this.tbxSingleLimit.Text = Ent_bank.SingleLimit.ToString();
                this.tbxSortNum.Text = Ent_bank.SortNum.ToString();
                this.Textarea1.Value = Ent_bank.Note;
                this.txImageUrl.Text = Ent_bank.Logo;
                this.tbxHomePage.Text = Ent_bank.HomePage;
                this.chkIsEnable.Checked = Ent_bank.IsEnable;
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            Ent_bank.BankName = this.tbxName.Text.Trim();
            Ent_bank.Code = this.tbxCode.Text.Trim();
            Ent_bank.SysName = this.tbxSysName.Text.Trim();
            // A blank limit passes this check and leaves the model's current value untouched. For
            // example, a blank daily limit with "500" as the single limit sets only SingleLimit to
            // 500.
            if ((this.tbxDailyLimit.Text.Trim() != "" && !PageValidate.IsDecimal(this.tbxDailyLimit.Text.Trim()))
                || (this.tbxSingleLimit.Text.Trim() != "" && !PageValidate.IsDecimal(this.tbxSingleLimit.Text.Trim())))
            {
                MessageBox.Show(this, "限额只能为数字！");
                return;
            }
            if (this.tbxDailyLimit.Text.Trim() != "")
                Ent_bank.DailyLimit = Convert.ToDecimal(this.tbxDailyLimit.Text.Trim());
            if (this.tbxSingleLimit.Text.Trim() != "")
                Ent_bank.SingleLimit = Convert.ToDecimal(this.tbxSingleLimit.Text.Trim());
            // Unlike the limits, the sort number has no blank allowance: its text must pass
            // IsNumber or the save stops here.
            if (PageValidate.IsNumber(this.tbxSortNum.Text.Trim()))
            {
                Ent_bank.SortNum = int.Parse(this.tbxSortNum.Text.Trim());
            }
            else
            {
                MessageBox.Show(this, "排序数值只能为数字！");
                return;
            }
            Ent_bank.Note = this.Textarea1.Value.Trim();
            Ent_bank.Logo = this.txImageUrl.Text.Trim();
            Ent_bank.HomePage = this.tbxHomePage.Text.Trim();
            Ent_bank.IsEnable = this.chkIsEnable.Checked;


            // This check runs after every field has been copied onto Ent_bank, but a failure still
            // writes nothing to storage.
            if (Ent_bank.BankName == "" || Ent_bank.SysName == "")
            {
                MessageBox.Show(this, "请正确填写支付接口信息！");
            }
            else
            {                
                try
                {
                    // An Id above zero means an existing record was loaded in Page_Load.
                    if (Ent_bank.Id > 0)
                    {
                        // If CheckPower throws, the catch below shows its message and redirects
                        // before any update.
                        CheckPower("银行管理", "修改");
                        if (bank.Update(Ent_bank))
                        {
                            MessageBox.ShowAndRedirect(this, "修改成功！", "List.aspx");
                        }
                        else
                            MessageBox.Show(this, "修改失败！");
                    }
                    else
                    {
                        CheckPower("银行管理", "添加");
                        if (bank.Add(Ent_bank) > 0)
                        {
                            MessageBox.ShowAndRedirect(this, "添加成功！", "List.aspx");

                        }
                        else
                            MessageBox.Show(this, "添加失败！");
                    }
                }
                catch (Exception err)
                {
                    MessageBox.ShowAndRedirect(this, err.Message, "../AdminMain.aspx");
                }

            }
        }
    }
}
