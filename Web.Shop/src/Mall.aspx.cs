/*
 * Shows one page of products in a repeater under a pager. The first request and every pager change
 * rebuild the list. Each rebuild asks the products logic for the total count, using an empty code
 * filter, and then for the rows between bounds taken from the pager's current page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Web.Shop.Data;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;

namespace Web.Shop
{
    public partial class Mall : System.Web.UI.Page
    {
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
            VELTALIX.Shop.BLL.Products bll = new VELTALIX.Shop.BLL.Products();
            string Code = "";
            string Sort = "";
            // Bounds are 1-based and inclusive: with page size 20, page 3 gives Begin 41 and End
            // 60.
            int Begin = (this.Pager.CurrentPageIndex - 1) * this.Pager.PageSize + 1;
            int End = this.Pager.CurrentPageIndex * this.Pager.PageSize;

            Pager.RecordCount = bll.GetRecordCount(Code);

            rptShop.DataSource = bll.GetListByPage(Code, Sort, Begin, End);
            rptShop.DataBind();
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            rptBind();
        }
    }
}
