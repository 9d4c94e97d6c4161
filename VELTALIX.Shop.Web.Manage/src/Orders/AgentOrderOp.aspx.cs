/*
 * Shows one agent order with its member's account and lets an administrator complete it. The order
 * is loaded from the oid query value on every request, postbacks included, so the save handler
 * works on current data. Saving requires the 代理商订单/修改 right and a status of at least 4, and status
 * 6 marks an order as already handled. Otherwise UserCenter.SavePaySuccess is called with order
 * and agent data, and only a 0 result sets status 6 and updates the order.
 */
namespace VELTALIX.Shop.Web.Manage.Orders
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using global::Web.Shop.Data;
    using VELTALIX.Shop.BLL;
    using VELTALIX.Shop.Common;
    using VELTALIX.Shop.Model;

    public class AgentOrderOp : ManagePage
    {
        #region Controls
        protected System.Web.UI.WebControls.Label lblOrderNum;
        protected System.Web.UI.WebControls.Label lblAccountNum;
        protected System.Web.UI.WebControls.Label lblAccountName;
        protected System.Web.UI.WebControls.Label lblPrice;
        protected System.Web.UI.WebControls.Label lblUserName;
        protected System.Web.UI.WebControls.Label lblAddress;
        protected System.Web.UI.WebControls.Label lblTel;
        protected System.Web.UI.WebControls.Label lblMobel;
        protected System.Web.UI.WebControls.Button btnSave;
        #endregion

        #region 对象初始化
        /// <summary>
        /// Starts as an empty model, so it is non-null when no oid is given, and is replaced by
        /// GetModel's result when one is.
        /// </summary>
        Model.SYS_Order Mod = new Model.SYS_Order();
        Model.SYS_AgentOrderDetails Modd = new Model.SYS_AgentOrderDetails();
        Model.Members mmb = new Model.Members();
        Model.Agent mag = new Model.Agent();

        BLL.SYS_Order od = new BLL.SYS_Order();
        BLL.SYS_AgentOrderDetails odd = new BLL.SYS_AgentOrderDetails();
        BLL.Members mb = new BLL.Members();
        BLL.Agent ag = new BLL.Agent();

        int oid = 0;
        #endregion
        /// <summary>
        /// 初始化绑定页面
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            
            // HttpRequest.QueryString matches names regardless of case, so the check on "oid" and
            // the read of "oId" refer to the same value; a non-numeric value makes int.Parse
            // throw.
            if (!String.IsNullOrEmpty(this.Request.QueryString["oid"]))
            {
                oid = int.Parse(this.Request.QueryString["oId"]);
                Mod = od.GetModel(oid);
            }
            if (!this.Page.IsPostBack)
            {
                BindOrder();
            }

        }
        /// <summary>
        /// 绑定订单信息
        /// </summary>
        private void BindOrder()
        {
            if (Mod != null)
            {
                // The order's user id goes through ToString and int.Parse to look up the member
                // whose Account and Signed values fill the account labels.
                mmb = mb.GetModel(int.Parse(Mod.O_UserID.ToString()));
                this.lblUserName.Text = Mod.O_UserName;
                lblOrderNum.Text = Mod.O_ID;
                lblAddress.Text = Mod.O_UserAddress;
                lblPrice.Text = Mod.O_Total.ToString();
                lblTel.Text = Mod.O_UserTel;
                lblMobel.Text = Mod.O_UserMobile;
                this.lblAccountName.Text = mmb.Account;
                this.lblAccountNum.Text = mmb.Signed;
            }
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("代理商订单", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "AgentOrderList.aspx");
                return;
            }
            //修改订单信息
            //修改会员账户信息
            if (Mod != null)
            {
                // Below 4 the order counts as unpaid and only a notice is shown; nothing follows
                // in this branch, so no return is needed.
                if (Mod.O_Status < 4)
                {
                    MessageBox.Show(this, "请先等待支付后在进行处理");
                }
                else
                {
                    if (Mod.O_Status == 6)
                    {
                        MessageBox.Show(this, "请勿重复处理订单");
                        return;
                    }
                    else
                    {
                        // The agent is found by the order's CommFlag, and its RmType is passed
                        // with the order's user, total, buy type and CommFlag text into
                        // SavePaySuccess.
                        mag = ag.GetModel( Mod.CommFlag );
                        UserCenter u = new UserCenter();

                        if (u.SavePaySuccess(10, Mod.O_UserID, decimal.Parse(Mod.O_Total.ToString()), Mod.O_BuyType, Mod.CommFlag.ToString(), mag.RmType) == 0)
                        {
                            // Status 6 is written only after SavePaySuccess returns 0, so a
                            // nonzero result leaves the order open for another attempt.
                            Mod.O_Status = 6;
                            od.Update(Mod);
                        }
                    }
                }
            }
            else
            {
                // A null order at this point is reported as a session timeout and the user is sent
                // to the login page.
                MessageBox.ShowAndRedirect(this, "登录超时", "../Login.aspx");
            }
        }
    }
}
