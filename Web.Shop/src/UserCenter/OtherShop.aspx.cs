/*
 * Lets a signed-in user record a purchase made at another shop. The first visit renders the shop
 * list with value 0 preselected. The submit handler requires a chosen shop and a decimal amount,
 * looks up the shop name by its ID and adds a purchase record for the user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace Web.Shop.UserCenter
{
    public partial class OtherShop : System.Web.UI.Page
    {
        private string m_UserID;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request so m_UserID is set before the submit handler uses it, or the
            // response ends with a login redirect.
            AuthenticateUser();
            if (!IsPostBack)
            {
                this.PageInit();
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
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/Home.aspx';</script>");
                Response.End();
            }
        }
        // 初始化
        private void PageInit()
        {
            this.LiteralShop.Text = Web.Shop.UserControls.DropDownList.DropDownListShop("0");
        }

        protected void imgUpdateRecord_Click(object sender, ImageClickEventArgs e)
        {
            VELTALIX.Shop.BLL.OtherShop o = new VELTALIX.Shop.BLL.OtherShop();
            VELTALIX.Shop.BLL.OtherShopBuyRecord r = new VELTALIX.Shop.BLL.OtherShopBuyRecord();
            VELTALIX.Shop.Model.OtherShopBuyRecord m = new VELTALIX.Shop.Model.OtherShopBuyRecord();
            decimal money;
            // Value 0 is the unselected entry of the list, and the amount must parse as a decimal,
            // so 12.50 passes and abc does not.
            if (Request["DropDownShop"] == "0" || !decimal.TryParse(this.txtMoney.Text, out money))
            {
                MessageBox.Show(this, "请选择商城并输入正确的消费金额");
                return;
            }
            // The shop ID comes from the posted list by name; its name, not the ID, is stored on
            // the record.
            m.b_SName = PageValidate.GetTrim(o.GetName(int.Parse(Request["DropDownShop"])));
            m.bMoney = money;
            m.UserID = int.Parse(m_UserID);

            // Only a positive result from Add writes the success script that reloads the page;
            // otherwise no message is shown.
            if (r.Add(m) > 0)
            {
                Response.Write("<script language='javascript'>alert('提交成功');window.location.href='/userCenter/OtherShop.aspx';</script>");
            }
        }
    }
}
