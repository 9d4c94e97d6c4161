/*
 * Shows a signed-in user's spread total and balance and files withdrawal requests against the
 * balance. Both figures are reloaded on every request, including postbacks. A withdrawal checks
 * the amount against the current balance and adds a request with status 0. It then moves the
 * amount in the user's rebate record from Rebated to TotalOut.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace Web.Shop.UserCenter
{
    public partial class OutSpread : System.Web.UI.Page
    {
        private string m_UserID;
        protected void Page_Load(object sender, EventArgs e)
        {
            AuthenticateUser();            
            // Called outside the IsPostBack check, so the figures are refreshed after every
            // postback too.
            PageLoad();

            if (!IsPostBack)
            {
              
            }
        }

        // 验证用户所属
        private void AuthenticateUser()
        {
            bool isExists = false;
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
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/userCenter/home.aspx';</script>");
                Response.End();
            }
        }

        private void PageLoad()
        {
            this.LitealTotal.Text = Web.Shop.Data.User_BaseInfo.GetUserSpreadTotal(m_UserID);
            this.LitealYuE.Text = Web.Shop.Data.User_BaseInfo.GetUserSpreadYuE(m_UserID);     
        }

        protected void imgPay_Click(object sender, ImageClickEventArgs e)
        {
            // The balance is read again at click time rather than taken from the label.
            double total = System.Convert.ToDouble(Web.Shop.Data.User_BaseInfo.GetUserSpreadYuE(m_UserID));
            double counts = System.Convert.ToDouble(this.txtCounts.Text);
            // The amount must be above zero and not above the balance. With a balance of 50, a
            // request of 80 gives 50 - 80 < 0 and is refused, while 50 is allowed.
            if (counts <= 0)
            {
                MessageBox.Show(this, "提现金额须大于0");
            }
            else if (total - counts < 0)
            {
                MessageBox.Show(this,"余额不足");
            }
            else
            {
                VELTALIX.Shop.Model.ReturnFromSpread m = new VELTALIX.Shop.Model.ReturnFromSpread();
                VELTALIX.Shop.BLL.ReturnFromSpread bll = new VELTALIX.Shop.BLL.ReturnFromSpread();
                m.UserID = int.Parse(m_UserID);
                // The comparison used doubles, but the stored amount is parsed again as decimal.
                m.ReturnMoney = decimal.Parse(this.txtCounts.Text);
                m.Status = 0;
                m.CreatDate = System.DateTime.Now;
                m.sType = 1;
                if (bll.Add(m) > 0)
                {
                    // 提交退款申请成功后修改资金状态
                    VELTALIX.Shop.BLL.RebatesBySpread rebll = new VELTALIX.Shop.BLL.RebatesBySpread();
                    // The rebate record is changed only after the request row was added. With
                    // Rebated 100, TotalOut 20 and a request of 30, they become 70 and 50.
                    VELTALIX.Shop.Model.RebatesBySpread remodel = rebll.GetModelByUserID(int.Parse(m_UserID),1);
                    remodel.TotalOut = remodel.TotalOut + decimal.Parse(this.txtCounts.Text);
                    remodel.Rebated = remodel.Rebated - System.Convert.ToDecimal(this.txtCounts.Text);
                    rebll.Update(remodel);

                    // ShowAndRedirect sends the user back to this page, which reloads the new
                    // figures.
                    MessageBox.ShowAndRedirect(this,"申请成功，请等待工作人员处理","OutSpread.aspx");                    
                }
                else
                {
                    MessageBox.Show(this, "申请失败！可能是由于网络原因，请稍后再试");
                }
            }
        }
    }
}
