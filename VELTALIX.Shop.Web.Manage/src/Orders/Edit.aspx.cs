/*
 * Lets an administrator record shipping for one order. The order named by oid is loaded on every
 * request, and its buyer details are shown once. Saving writes the courier name and tracking
 * number and moves the order to status 4. Status 0 blocks shipping until payment, and status 4 is
 * refused as already handled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Web.Manage.Orders
{
    public partial class Edit : ManagePage
    {
        /// <summary>
        /// Mod starts as an empty model and is replaced in Page_Load when an oid is given. Because
        /// it is reloaded on postbacks too, btnSave_Click edits current database values.
        /// </summary>
        VELTALIX.Shop.BLL.SYS_Order od = new VELTALIX.Shop.BLL.SYS_Order();
        VELTALIX.Shop.Model.SYS_Order Mod = new VELTALIX.Shop.Model.SYS_Order();
        VELTALIX.Shop.BLL.SYS_OrderDetails odd = new VELTALIX.Shop.BLL.SYS_OrderDetails();
        VELTALIX.Shop.Model.SYS_OrderDetails Modd = new VELTALIX.Shop.Model.SYS_OrderDetails();
        int oid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!string.IsNullOrEmpty(Request.QueryString["oid"]))
            {
                oid = int.Parse(Request.QueryString["oId"]);
                Mod = od.GetModel(oid);
            }
            if (!Page.IsPostBack)
            {
                BindOrder();
            }
        }

        private void BindOrder()
        {
            // The null check covers a lookup that found no order; the labels then stay blank.
            if (Mod != null)
            {
                lblName.Text = Mod.O_UserName;
                lblOrderNum.Text = Mod.O_ID;
                lblAddress.Text = Mod.O_UserAddress;
                lblPrice.Text = Mod.O_Total.ToString();
                lblTel.Text = Mod.O_UserTel;
                lblMobel.Text = Mod.O_UserMobile;

                TextBox1.Text = Mod.O_ExpressCompanyCN;
                TextBox2.Text = Mod.O_ExpressNumber;
            }
        }

        //处理订单
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商城订单", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "OrderList.aspx");
                return;
            }

            string companyC = TextBox1.Text.Trim();
            string companyN = TextBox2.Text.Trim();
            // Both fields are required after trimming. Their values are copied into Mod before the
            // status checks but are stored only if the update branch runs.
            if (companyC != "" && companyN != "")
            {
                Mod.O_ExpressCompanyCN = companyC;
                Mod.O_ExpressNumber = companyN;
                // When O_CommID is not greater than zero, no update happens and no message is
                // shown.
                if (Mod.O_CommID > 0)
                {
                    if (Mod.O_Status == 0)
                    {
                        MessageBox.Show(this, "买家未付款，请等待买家付款！");
                    }
                    else if (Mod.O_Status == 4)
                    {
                        MessageBox.Show(this, "改订单已经处理关请勿重复处理！");
                    }
                    else
                    {
                        Mod.O_Status = 4;//发货
                        // Update's boolean result decides between the redirect to the order list
                        // and an in-place failure message.
                        if (od.Update(Mod))
                        {
                            MessageBox.ShowAndRedirect(this, "处理成功！", "OrderList.aspx");
                        }
                        else
                        {
                            MessageBox.Show(this, "处理失败");
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请正确填写快递公司和快递单号");
            }
        }
    }
}
