/*
 * Lets a logged-in member see their bonus balance and the amount already withdrawn, and request a
 * withdrawal. Every request authenticates first and then fills in both figures. The button handler
 * checks the requested amount against the balance and records a request with status 1. It then
 * lowers the member's rebate record by 1.2 times the amount while adding the amount to the total
 * withdrawn.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Web.Shop.Data;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

namespace Web.Shop.UserCenter
{
    public partial class OutRebates : Page
    {
        /// <summary>
        /// Set by AuthenticateUser and used by every balance lookup and update on this page.
        /// </summary>
        private string m_UserID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // 验证是否合法用户访问
            AuthenticateUser();

            // Runs on every request, postbacks included, before the button handler.
            PageLoad();
        }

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
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/userCenter/home.aspx';</script>");
                Response.End();
            }
        }

        private void PageLoad()
        {
            // 显示奖金总额
            this.LitealYuE.Text = User_BaseInfo.GetUserBalance(m_UserID);
            // 显示已经提现金额
            this.LitealSpend.Text = User_BaseInfo.GetUserSpend(m_UserID);
        }

        protected void imgPay_Click(object sender, ImageClickEventArgs e)
        {
            // The balance and the amount are compared as doubles here, while the stored figures
            // below are changed as decimals.
            double UserBalance = Convert.ToDouble(User_BaseInfo.GetUserBalance(m_UserID));
            double ToPayM = Convert.ToDouble(this.txtCounts.Text);
            if (ToPayM <= 0)
            {
                MessageBox.Show(this, "提现金额须大于0");
            }
            else if ((UserBalance - ToPayM * 1.2) < 0)//扣减的是提现金额的1.2倍
            {
                MessageBox.Show(this, "余额不足");
            }
            else
            {
                VELTALIX.Shop.Model.ReturnFromBonus ent = new VELTALIX.Shop.Model.ReturnFromBonus();
                VELTALIX.Shop.BLL.ReturnFromBonus bll = new VELTALIX.Shop.BLL.ReturnFromBonus();
                VELTALIX.Shop.BLL.RebatesByBonus RebatesBll = new VELTALIX.Shop.BLL.RebatesByBonus();

                ent.UserID = int.Parse(m_UserID);
                ent.ReturnMoney = decimal.Parse(this.txtCounts.Text);
                ent.Status = 1;
                ent.CreatDate = DateTime.Now;
                // The request row is added first; the rebate record changes only when Add returns
                // a positive result.
                if (bll.Add(ent) > 0)
                {
                    // 减少用户金额
                    VELTALIX.Shop.Model.RebatesByBonus Rebates = RebatesBll.GetModelByUserID(int.Parse(m_UserID));
                    // Withdrawing 50 adds 50 to TotalOut and subtracts 60 from Rebated.
                    Rebates.TotalOut = Rebates.TotalOut + decimal.Parse(this.txtCounts.Text);   //加上已经付款额
                    Rebates.Rebated = Rebates.Rebated - decimal.Parse(this.txtCounts.Text) * 1.2m;
                    RebatesBll.Update(Rebates);
                    MessageBox.ShowAndRedirect(this, "申请成功，请等待工作人员处理", "OutRebates.aspx");
                }
                else
                {
                    MessageBox.Show(this, "申请失败！可能是由于网络原因，请稍后再试");
                }
            }
        }
    }
}
