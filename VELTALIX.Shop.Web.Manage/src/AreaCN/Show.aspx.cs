/*
 * Shows one row of the area table read-only, chosen by the id query value. Page_Load runs its
 * lookup only on the first request: it converts the id and hands it to ShowInfo. ShowInfo loads
 * the model through the business layer and copies each field into a label. Text fields are
 * HTML-encoded before display, and numeric fields are shown through ToString.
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
namespace VELTALIX.Shop.Web.Manage.AreaCN
{
    /// <summary>
    /// 中国省市表管理-查看
    /// </summary>
    public class Show : System.Web.UI.Page
    {
        protected Label lblAreaID;
        protected Label lblParentID;
        protected Label lblAreaState;
        protected Label lblAreaStateAB;
        protected Label lblAreaCity;
        protected Label lblAreaCode;
        protected Label lblAreaSpellCN;
        protected Label lblzm_code;
        protected Label lblAreaRecommend;

        /// <summary>
        /// Holds the raw id text from the request; it stays empty when no id is given.
        /// </summary>
        public string strid = "";

        //主页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果不是回发
            if (!this.Page.IsPostBack)
            {
                // With no id or a blank one, nothing is loaded and the labels keep their markup
                // defaults; a non-numeric id makes Convert.ToInt32 throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    int AreaID = Convert.ToInt32(strid);                 //序号
                    ShowInfo(AreaID);
                }
            }
        }

        /// <summary>
        /// 根据序号取出序号、父类序号、省份简称等信息
        /// </summary>
        /// <param name="AreaID">序号</param>
        private void ShowInfo(int AreaID)
        {
            VELTALIX.Shop.BLL.AreaCN bll = new VELTALIX.Shop.BLL.AreaCN();
            VELTALIX.Shop.Model.AreaCN model = bll.GetModel(AreaID);
            this.lblAreaID.Text = model.AreaID.ToString();
            this.lblParentID.Text = model.ParentID.ToString();
            // String fields pass through HtmlEncode so any markup stored in the data shows as
            // text; the numeric fields above and below are converted directly.
            this.lblAreaState.Text = HttpUtility.HtmlEncode(model.AreaState);
            this.lblAreaStateAB.Text = HttpUtility.HtmlEncode(model.AreaStateAB);
            this.lblAreaCity.Text = HttpUtility.HtmlEncode(model.AreaCity);
            this.lblAreaCode.Text = HttpUtility.HtmlEncode(model.AreaCode);
            this.lblAreaSpellCN.Text = HttpUtility.HtmlEncode(model.AreaSpellCN);
            this.lblzm_code.Text = HttpUtility.HtmlEncode(model.zm_code);
            this.lblAreaRecommend.Text = model.AreaRecommend.ToString();
        }
    }
}
