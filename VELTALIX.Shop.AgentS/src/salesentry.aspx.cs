/*
 * Lets an agent enter a sale for a member and send it to payment, or reopen one of their orders to
 * pay it. With an id query value, Page_Load loads the order and its detail line, and turns away
 * orders that are missing or fail AgentHelper.IsOwnAgent. It then locks the input boxes and fills
 * them on first load. btnSave_Click validates the form, then either writes a new order plus one
 * detail row or updates the existing order's buy type. It opens the chosen payment page with
 * product name, note and amount encrypted by DESEncrypt.Encrypt.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Agents
{
    public partial class SaleEntry : System.Web.UI.Page
    {
        VELTALIX.Shop.BLL.SYS_Order od = new VELTALIX.Shop.BLL.SYS_Order();
        VELTALIX.Shop.Model.SYS_Order mod = new VELTALIX.Shop.Model.SYS_Order();
        VELTALIX.Shop.BLL.SYS_AgentOrderDetails oad = new VELTALIX.Shop.BLL.SYS_AgentOrderDetails();
        VELTALIX.Shop.Model.SYS_AgentOrderDetails moad = new VELTALIX.Shop.Model.SYS_AgentOrderDetails();
        VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        VELTALIX.Shop.Model.Members mmb = new VELTALIX.Shop.Model.Members();
        /// <summary>
        /// Stays 0 for a new entry; a non-zero value is the order being paid, which switches
        /// btnSave_Click to the existing-order branch.
        /// </summary>
        int id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AgentName"] == null || Session["AgentID"] == null)
            {
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                Response.End();
            }
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                id = int.Parse(Request.QueryString["id"]);
                mod = od.GetModel(id);
                // Ownership is checked against the order's CommFlag, the column into which new
                // orders get the entering AgentID.
                if (mod == null || !AgentHelper.IsOwnAgent(mod.CommFlag, int.Parse(Session["AgentID"].ToString())))
                {
                    Response.Write("<script>alert('订单不存在！');location.href='OrderList.aspx';</script>");
                    // Response.End stops the request, so the lines below never touch a null order.
                    Response.End();
                }
                moad = oad.GetModel(mod.O_ID);
                // The boxes are locked because the existing-order path pays the stored total
                // rather than re-reading price and quantity.
                txtAccountNum.Enabled = false;
                txtPname.Enabled = false;
                txtNum.Enabled = false;
                txtPric.Enabled = false;
                txtUserName.Enabled = false;
                txtMobile.Enabled = false;
                txtAddress.Enabled = false;
                if (!this.IsPostBack)
                {
                    this.BindOrder();
                }
            }
        }
        private void BindOrder()
        {
            this.txtAccountNum.Text = mb.GetModel(mod.O_UserID).Signed;
            this.txtPname.Text = moad.OD_ProductName;
            this.txtNum.Text = moad.OD_Count.ToString();
            this.txtPric.Text = moad.OD_Price.ToString();
            this.txtUserName.Text = mod.O_UserName;
            this.txtMobile.Text = mod.O_UserMobile;
            this.txtAddress.Text = mod.O_UserAddress;
            // The shown amount is O_Total times 0.16, so a total of 250 displays 40; hidMoney
            // carries the same figure.
            this.labMoney.Text = (double.Parse(mod.O_Total.ToString()) * double.Parse("0.16")).ToString();
            this.hidMoney.Value = (double.Parse(mod.O_Total.ToString()) * double.Parse("0.16")).ToString();
        }
        /// <summary>
        /// Doubles single quotes, so a'b is written as a''b inside its quoted SQL literal.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value.Replace("'", "''");
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            int AgentID = int.Parse(Session["AgentID"].ToString());
            string AccountNum = this.txtAccountNum.Text.Trim();
            string Pname = this.txtPname.Text.Trim();
            string Num = this.txtNum.Text.Trim();
            string Pric = this.txtPric.Text.Trim();
            string UserName = this.txtUserName.Text.Trim();
            string Mobile = this.txtMobile.Text.Trim();
            string Address = this.txtAddress.Text.Trim();
            string Oid = "";
            string Note = "代理商录入";
            string Money = "";
            string PayType = this.hidPayType.Value;
            // Every text box must be non-blank before any numeric check runs.
            if (AccountNum != "" && Pname != "" && Num != "" && Pric != "" && Pname != "" && UserName != "" && Mobile != "" && Address != "")
            {
                if (PageValidate.IsDecimal(Pric) && PageValidate.IsNumber(Num))
                {
                    // hidPayType, set on the client, must be a non-empty number: "1" later selects
                    // the Alipay page and any other number the KQpay page.
                    if (PayType != "" && PageValidate.IsNumber(PayType))
                    {
                        if (id == 0)
                        {
                            Oid = Utils.GetOrderNumber();
                            // Money is price times quantity times 0.16: price 12.5 and quantity 4
                            // give a total of 50 and Money 8.
                            Money = (double.Parse((decimal.Parse(Pric) * int.Parse(Num)).ToString()) * double.Parse("0.16")).ToString();
                            // The account number must match an existing member, whose UID becomes
                            // O_UserID and OD_UserID.
                            mmb = mb.GetModelByUserNum(AccountNum);
                            if (mmb != null)
                            {
                                StringBuilder strSql = new StringBuilder();
                                strSql.Append("insert into dbo.SYS_Order (O_ID,O_Type,O_UserName,O_UserMobile,O_UserAddress,O_Total,O_Status,O_Note,O_BuyType,O_UserID,CommFlag) ");
                                // O_Type 1 matches OrderList's filter, status 0 is what
                                // GetOrderStatus reports as unpaid, and CommFlag records the
                                // entering agent.
                                strSql.AppendFormat(" values('{0}',{1},'{2}','{3}','{4}',{5},{6},'{7}',{8},{9},{10})", Oid, 1, SqlSafe(UserName), SqlSafe(Mobile), SqlSafe(Address), decimal.Parse(Pric) * int.Parse(Num), 0, Note, PayType,mmb.UID,AgentID);

                                StringBuilder strSql2 = new StringBuilder();
                                strSql2.Append("insert into dbo.SYS_AgentOrderDetails (O_ID,OD_ProductName,OD_UserID,OD_Price,OD_Count,OD_Total,OD_Opratedatetime) ");
                                // getdate() goes in unquoted so the database supplies the
                                // timestamp, while price and count go in as quoted strings.
                                strSql2.AppendFormat(" values('{0}','{1}',{2},'{3}','{4}',{5},{6})", Oid, SqlSafe(Pname), mmb.UID, Pric, Num, decimal.Parse(Pric) * int.Parse(Num), "getdate()");

                                System.Collections.ArrayList al = new System.Collections.ArrayList();
                                al.Add(strSql.ToString());
                                al.Add(strSql2.ToString());

                                // Both statements reach insertAgentOrder in one list, order row
                                // first, then the detail row.
                                if (od.insertAgentOrder(al))
                                {
                                    if (PayType == "1")
                                    {

                                        // The order ID is passed in plain text while product name,
                                        // note and amount are encrypted. The page opens in a new
                                        // window before Response.End stops this one.
                                        string str = "/PaymentAlipay/AliPay.aspx?aliorderID=" + Oid + "&aliorder=" + DESEncrypt.Encrypt(Pname) + "&alibody=" + DESEncrypt.Encrypt(Note) + "&alimoney=" + DESEncrypt.Encrypt(Money);
                                        Response.Write("<script>window.open('" + str + "');</script>");
                                        Response.End();
                                    }
                                    else
                                    {
                                        string str = "/PaymentKQpay/default.aspx?orderID=" + Oid + "&order=" + DESEncrypt.Encrypt(Pname) + "&body=" + DESEncrypt.Encrypt(Note) + "&money=" + DESEncrypt.Encrypt(Money);
                                        Response.Write("<script>window.open('" + str + "');</script>");
                                        Response.End();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(this, "提交失败");
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, "不存在该会员编号，请核对后重新录入");
                            }
                        }
                        else
                        {
                            // An existing order pays its stored O_Total times 0.16 and ignores the
                            // price and quantity boxes.
                            Oid = mod.O_ID;
                            Money = (double.Parse(mod.O_Total.ToString()) * double.Parse("0.16")).ToString();
                            if (PayType == "1")
                            {
                                // O_BuyType is saved as 1 for Alipay before leaving, and any other
                                // pay type as 2, whereas a new order stores the raw PayType value.
                                mod.O_BuyType = 1;
                                od.Update(mod);

                                string str = "/PaymentAlipay/AliPay.aspx?aliorderID=" + Oid + "&aliorder=" + DESEncrypt.Encrypt(Pname) + "&alibody=" + DESEncrypt.Encrypt(Note) + "&alimoney=" + DESEncrypt.Encrypt(Money);
                                Response.Write("<script>window.open('" + str + "');</script>");
                                Response.End();
                            }
                            else
                            {
                                mod.O_BuyType = 2;
                                od.Update(mod);

                                string str = "/PaymentKQpay/default.aspx?orderID=" + Oid + "&order=" + DESEncrypt.Encrypt(Pname) + "&body=" + DESEncrypt.Encrypt(Note) + "&money=" + DESEncrypt.Encrypt(Money);
                                Response.Write("<script>window.open('" + str + "');</script>");
                                Response.End();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "请选择支付方式");
                    }
                }
                else
                {
                    MessageBox.Show(this, "单价和数量必须为数字");
                }
            }
            else
            {
                MessageBox.Show(this, "请正确填写相关信息");
            }
        }
    }
}
