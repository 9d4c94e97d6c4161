/*
 * Shows one group-buy record read-only, chosen by the id query value. On the first request
 * Page_Load converts the id, and ShowInfo loads the model through the business layer and writes
 * each field to a label. The product name, the ladder values and the description are HTML-encoded,
 * while the ids, dates and other numeric fields use ToString.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.ProductTuanGou
{
    /// <summary>
    /// 团购表管理-查看
    /// </summary>
    public class Show : System.Web.UI.Page
    {
        protected Label lblid;
        protected Label lblproductid;
        protected Label lblproductName;
        protected Label lblstartime;
        protected Label lblendtime;
        protected Label lbldeposit;
        protected Label lblcount;
        protected Label lbldonateintegral;
        protected Label lblladdercount;
        protected Label lblladderPrice;
        protected Label lbldescription;
        protected Label lblputoutid;

        public string strid = "";

        //主页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果不是回发
            if (!this.Page.IsPostBack)
            {
                // A missing or blank id leaves the labels empty; a non-numeric id makes
                // Convert.ToInt32 throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    int id = Convert.ToInt32(strid);                 //序号
                    ShowInfo(id);
                }
            }
        }

        /// <summary>
        /// 根据序号取出序号、商品ID、商品名称等信息
        /// </summary>
        /// <param name="id">序号</param>
        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.ProductTuanGou bll = new VELTALIX.Shop.BLL.ProductTuanGou();
            VELTALIX.Shop.Model.ProductTuanGou model = bll.GetModel(id);
            this.lblid.Text = model.id.ToString();
            this.lblproductid.Text = model.productid.ToString();
            this.lblproductName.Text = HttpUtility.HtmlEncode(model.productName);
            // Dates are formatted by ToString using the current culture's default pattern.
            this.lblstartime.Text = model.startime.ToString();
            this.lblendtime.Text = model.endtime.ToString();
            this.lbldeposit.Text = model.deposit.ToString();
            this.lblcount.Text = model.count.ToString();
            this.lbldonateintegral.Text = model.donateintegral.ToString();
            // laddercount and ladderPrice are strings here, so they are encoded like the other
            // text rather than formatted as numbers.
            this.lblladdercount.Text = HttpUtility.HtmlEncode(model.laddercount);
            this.lblladderPrice.Text = HttpUtility.HtmlEncode(model.ladderPrice);
            this.lbldescription.Text = HttpUtility.HtmlEncode(model.description);
            this.lblputoutid.Text = model.putoutid.ToString();
        }
    }
}
