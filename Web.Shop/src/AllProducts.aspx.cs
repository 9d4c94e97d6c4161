/*
 * Lists every product one page at a time. The first GET and each pager change call rptBind. It
 * asks the product business layer for the total count, used by the pager, and for the rows of the
 * current page. It then binds those rows to the repeater and shows a notice when none came back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Configuration;
using System.Web.UI.WebControls;
using VELTALIX.Shop.DBUtility;
using Wuqi.Webdiyer;
using VELTALIX.Shop.Common;

using Web.Shop.Data;

namespace Web.Shop
{
    public partial class AllProducts : System.Web.UI.Page
    {
        public Products ps = new Products();
        public string img_host = System.Configuration.ConfigurationManager.AppSettings["ImgHost"];

        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                rptBind();
                
            }
            
        }

        private void rptBind()
        {
            VELTALIX.Shop.BLL.Products pbll = new VELTALIX.Shop.BLL.Products();
            //初始条件....
            string _swhere = "";

            string orderBy = "";
            // Pager pages are 1-based and the range is inclusive: page 3 with a page size of 10
            // asks for records 21 to 30.
            int recordStart = (Pager.CurrentPageIndex - 1) * Pager.PageSize + 1;
            int recordEnd = Pager.CurrentPageIndex * Pager.PageSize;

            Pager.RecordCount = pbll.GetRecordCount(_swhere);
            rptProList.DataSource = pbll.GetListByPage(_swhere, orderBy, recordStart, recordEnd);
            rptProList.DataBind();

            if (rptProList.Items.Count == 0)
            {
                LiteralTips.Text = "对不起，暂时没有数据！";
            }
        }
        /// <summary>
        /// 换页事件...
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {

            // Rebinding recomputes the record range from the pager's current index, so the
            // repeater shows the page just chosen.
            rptBind();
        }

    }
}
