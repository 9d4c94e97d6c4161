/*
 * Adds or edits a salesman together with that person's bank record of user type 2, linked by user
 * id. Page_Load runs on every request: it checks browse permission and, when an id is given,
 * reloads the salesman and bank models. If no bank record exists it uses a new, unsaved one
 * instead. Saving overwrites these models from the form. For an existing salesman, a paid-out
 * amount can be taken off the remaining money. For a new one, the salesman is added first and the
 * returned id links the new bank record.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;

namespace VELTALIX.Shop.Web.Manage.Salesman
{
    public class Edit : ManagePage
    {
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.TextBox txtMobile;
        protected System.Web.UI.WebControls.TextBox txtAddress;
        protected System.Web.UI.WebControls.TextBox txtname;
        protected System.Web.UI.WebControls.TextBox txtBankName;
        protected System.Web.UI.WebControls.TextBox txtBankCard;
        protected System.Web.UI.WebControls.TextBox txtMoney;
        protected System.Web.UI.WebControls.TextBox txtReturnMoney;
        protected System.Web.UI.WebControls.Button btnSave;

        /// <summary>
        /// These models are shared by Page_Load, BindSalesman and btnSave_Click. Without an id they
        /// stay empty instances, and the save takes the add branch whenever mSalesman.ID is not
        /// positive.
        /// </summary>
        VELTALIX.Shop.BLL.Salesman Salesman = new VELTALIX.Shop.BLL.Salesman();
        Model.Salesman mSalesman = new Model.Salesman();
        UserToBank ub = new UserToBank();
        Model.UserToBank mub = new Model.UserToBank();
        int userid;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("业务员管理", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    // The check reads "id" and the parse reads "Id". QueryString lookups ignore
                    // case, so both use the same parameter.
                    userid = int.Parse(Request.QueryString["Id"]);
                    mSalesman = Salesman.GetModel(userid);
                    // When no bank record of type 2 exists, a new one already tied to this user is
                    // used, so the save can fall back to Add.
                    mub = ub.GetModelByUserIDAndType(userid, 2) ?? new Model.UserToBank { UserID = userid, UserType = 2 };
                }
                // Binding only on the first load keeps typed values on postback, while the models
                // above are still reloaded on every request.
                if (!IsPostBack)
                {
                    BindSalesman();
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including a failed permission check or a non-numeric id,
                // shows its message and redirects to the admin main page.
                VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        private void BindSalesman()
        {
            // A positive ID marks a record that was found; otherwise the fields stay empty for a
            // new entry.
            if (mSalesman != null && mSalesman.ID > 0)
            {
                txtUserName.Text = mSalesman.UserName;
                txtAddress.Text = mSalesman.Address;
                txtMobile.Text = mSalesman.Mobile;
                txtMoney.Text = mSalesman.RmMoney.ToString();
            }
            if (mub != null && mub.ID > 0)
            {
                txtname.Text = mub.UserName;
                txtBankName.Text = mub.BankName;
                txtBankCard.Text = mub.BankCard;
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string UserName = txtUserName.Text.Trim();
            string Address = txtAddress.Text.Trim();
            string Mobile = txtMobile.Text.Trim();
            
            string upName = txtname.Text.Trim();
            string upBankName = txtBankName.Text.Trim();
            string upBankCard = txtBankCard.Text.Trim();
            string retmoney = txtReturnMoney.Text.Trim();


            // Address and the payout amount may be empty. The other five fields are required.
            if (UserName == "" || Mobile == "" || upBankName == "" || upBankCard == "" || upName == "")
            {
                VELTALIX.Shop.Common.MessageBox.Show(this, "请正确填写相关信息");
                return;
            }
            else
            {
                mSalesman.UserName = UserName;
                mSalesman.Address = Address;
                mSalesman.Mobile = Mobile;

                mub.UserName = upName;
                mub.BankName = upBankName;
                mub.BankCard = upBankCard;
                // The bank record's contact is taken from the salesman's mobile number.
                mub.Contract = Mobile;
            }





            try
            {
                if (mSalesman.ID > 0)
                {
                    CheckPower("业务员管理", "修改");
                    // An empty amount means nothing is paid out. For example, with RmMoney 100, an
                    // amount of 30 leaves 70, and 120 is refused because it exceeds the balance.
                    if (retmoney !="")
                    {
                        if (!VELTALIX.Shop.Common.PageValidate.IsDecimal(retmoney))
                        {
                            VELTALIX.Shop.Common.MessageBox.Show(this, "请正确填写发放金额");
                            return;
                        }
                        else if (mSalesman.RmMoney < decimal.Parse(retmoney))
                        {
                            VELTALIX.Shop.Common.MessageBox.Show(this, "剩余金额不足无法发放");
                            return;
                        }
                        mSalesman.RmMoney = mSalesman.RmMoney - decimal.Parse(retmoney);
                    }
                    if (Salesman.Update(mSalesman))
                    {
                        // Update is tried first, and Add runs only when Update returns false, as
                        // happens for the unsaved record created in Page_Load.
                        if (ub.Update(mub) || ub.Add(mub) > 0)
                        {
                            VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, "保存成功", "List.aspx");
                        }
                        else
                        {
                            VELTALIX.Shop.Common.MessageBox.Show(this, "失败");
                        }
                    }
                }
                else
                {
                    CheckPower("业务员管理", "添加");
                    bool IsSuccess = false;
                    // The bank record can be linked only after Add returns the new salesman's id.
                    // A non-positive id skips the bank insert and reports failure.
                    int Id = Salesman.Add(mSalesman);
                    if (Id > 0)
                    {
                        mub.UserID = Id;
                        mub.UserType = 2;
                        IsSuccess = ub.Add(mub) > 0;
                    }
                    if (IsSuccess)
                    {
                        VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, "添加成功", "List.aspx");
                    }
                    else
                    {
                        VELTALIX.Shop.Common.MessageBox.Show(this, "添加失败");
                    }
                }
            }
            catch (Exception ex)
            {
                // Permission failures and other exceptions during saving show their message and go
                // back to the list.
                VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
            }
        }
    }
}
