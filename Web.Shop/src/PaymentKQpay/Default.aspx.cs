/*
 * Bank selection step of a payment. The order id and the DES-encrypted name, description and
 * amount arrive in the query string, and a radio list of banks is bound once. The submit button
 * re-encrypts the values and hands the request to PaySend.aspx with the chosen bank.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.BLL;

namespace Web.Shop.PaymentKQpay
{
    public partial class Default : System.Web.UI.Page
    {

        #region 获得传递参数
        /// <summary>
        /// 订单号
        /// </summary>
        private string out_trade_no;
        /// <summary>
        /// 商品名称
        /// </summary>
        private string subject;

        /// <summary>
        /// 商品描述
        /// </summary>
        private string body;

        /// <summary>
        /// 商品价格
        /// </summary>
        private string total_fee = null;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            // These fields are read on every request, postbacks included, because
            // imgBtnSubmit_Click needs them and the posted form keeps the page's query string.
            out_trade_no = Request.QueryString["orderID"];
            string nm = Request.QueryString["order"];
            subject = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(nm);
            string bd = Request.QueryString["body"];
            body = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(bd);
            string tf = Request.QueryString["money"];
            total_fee = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(tf);

            if (!IsPostBack)
            {
                InitBanks();
            }
        }

        private void InitBanks()
        {
            rblBnakList.DataSource = new VELTALIX.Shop.BLL.Bank().GetList("");
            // {0} is replaced by each bank's Code, so a Code of ABC shows /Images/Bank/ABC.gif;
            // the value submitted for a choice is SysName.
            rblBnakList.DataTextFormatString = "<img src=\"/Images/Bank/{0}.gif\" width=\"153\" align=\"absmiddle\" onclick=\"this.parentElement.click();\" onmouseover=\"this.className = 'bank_chked';\" onmouseout=\"this.className = '';\" />";
            rblBnakList.DataTextField = "Code";
            rblBnakList.DataValueField = "SysName";
            rblBnakList.DataBind();
            //默认选择第一项
            rblBnakList.Items[0].Selected = true;
        }

        protected void imgBtnSubmit_Click(object sender, ImageClickEventArgs e)
        {
            string s = "PaySend.aspx?tradeno=" + out_trade_no + "&proname=" + VELTALIX.Shop.DBUtility.DESEncrypt.Encrypt(subject) + "&note=" + VELTALIX.Shop.DBUtility.DESEncrypt.Encrypt(body) + "&money=" + VELTALIX.Shop.DBUtility.DESEncrypt.Encrypt(total_fee) + "&bank=" + rblBnakList.SelectedItem.Value;
            // Server.Transfer runs PaySend.aspx on the server within this request, so the
            // browser's address does not change.
            Server.Transfer(s);
        }
    }
}
