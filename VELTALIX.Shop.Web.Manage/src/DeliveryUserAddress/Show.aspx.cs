/*
 * Shows one saved delivery address read-only, chosen by the id query value. On the first request
 * Page_Load converts the id, and ShowInfo loads the address model through the business layer.
 * ShowInfo then copies each field into a label, HTML-encoding the text fields and converting the
 * numeric ones with ToString. On postbacks nothing is reloaded.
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
namespace VELTALIX.Shop.Web.Manage.DeliveryUserAddress
{
    /// <summary>
    /// 用户地址管理-查看
    /// </summary>
    public class Show : System.Web.UI.Page
    {
        protected Label lblID;
        protected Label lblUserID;
        protected Label lblUserName;
        protected Label lblAreaCode;
        protected Label lblAreaCodeInfo;
        protected Label lblPhone;
        protected Label lblMobile;
        protected Label lblDefault;
        protected Label lblCommMemo;
        protected Label lblCommFlag;
        protected Label lblCommVet;

        public string strid = "";

        //主页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果不是回发
            if (!this.Page.IsPostBack)
            {
                // A blank or absent id leaves every label empty; a non-numeric id makes
                // Convert.ToInt32 throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    int ID = Convert.ToInt32(strid);                 //序号
                    ShowInfo(ID);
                }
            }
        }

        /// <summary>
        /// 根据序号取出序号、UserID、收货人姓名等信息
        /// </summary>
        /// <param name="ID">序号</param>
        private void ShowInfo(int ID)
        {
            VELTALIX.Shop.BLL.DeliveryUserAddress bll = new VELTALIX.Shop.BLL.DeliveryUserAddress();
            VELTALIX.Shop.Model.DeliveryUserAddress model = bll.GetModel(ID);
            this.lblID.Text = model.ID.ToString();
            this.lblUserID.Text = model.UserID.ToString();
            // Names, phone numbers and memo text are HTML-encoded so stored markup appears as
            // literal text; Default and CommFlag are numbers and are shown directly.
            this.lblUserName.Text = HttpUtility.HtmlEncode(model.UserName);
            this.lblAreaCode.Text = HttpUtility.HtmlEncode(model.AreaCode);
            this.lblAreaCodeInfo.Text = HttpUtility.HtmlEncode(model.AreaCodeInfo);
            this.lblPhone.Text = HttpUtility.HtmlEncode(model.Phone);
            this.lblMobile.Text = HttpUtility.HtmlEncode(model.Mobile);
            this.lblDefault.Text = model.Default.ToString();
            this.lblCommMemo.Text = HttpUtility.HtmlEncode(model.CommMemo);
            this.lblCommFlag.Text = model.CommFlag.ToString();
            this.lblCommVet.Text = HttpUtility.HtmlEncode(model.CommVet);
        }
    }
}
