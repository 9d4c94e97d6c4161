/*
 * Shows one permission operation read-only. On the first request Page_Load takes the id query
 * value, and ShowInfo loads the record and writes its id, code, name and note into labels,
 * HTML-encoding the text.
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
namespace VELTALIX.Shop.Web.Manage.Operation
{
    /// <summary>
    /// 权限操作表管理-查看
    /// </summary>
    public class Show : System.Web.UI.Page
    {
        protected Label lblid;
        protected Label lblCode;
        protected Label lblOpName;
        protected Label lblnote;

        public string strid = "";

        //主页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果不是回发
            if (!this.Page.IsPostBack)
            {
                // Without a non-blank id nothing is loaded; a non-numeric id makes Convert.ToInt32
                // throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    int id = Convert.ToInt32(strid);                 //序号
                    ShowInfo(id);
                }
            }
        }

        /// <summary>
        /// 根据序号取出序号、操作代码、操作名称等信息
        /// </summary>
        /// <param name="id">序号</param>
        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.Operation bll = new VELTALIX.Shop.BLL.Operation();
            VELTALIX.Shop.Model.Operation model = bll.GetModel(id);
            // Only the id is a number; the other three fields are strings and are encoded so
            // stored markup shows as text.
            this.lblid.Text = model.id.ToString();
            this.lblCode.Text = HttpUtility.HtmlEncode(model.Code);
            this.lblOpName.Text = HttpUtility.HtmlEncode(model.OpName);
            this.lblnote.Text = HttpUtility.HtmlEncode(model.note);
        }
    }
}
