/*
 * Lists brands whose attirbute column is 'flj' in a repeater, one pager page at a time. The first
 * request and each page change rebind the list, and a tip text is shown when the page comes back
 * empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Wuqi.Webdiyer;



namespace Web.Shop
{
    public partial class AgentBrand : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.rptABrandBind();
            }
        }

        // 绑定数据
        private void rptABrandBind()
        {
            string strWhere = "attirbute='flj'";
            string ODBy = "";
            VELTALIX.Shop.BLL.ProductBrand ABll = new VELTALIX.Shop.BLL.ProductBrand();
            // Pager pages start at 1 and the row range is inclusive: page 3 with size 10 asks for
            // rows 21 to 30.
            int pageMinIndex=(this.Pager.CurrentPageIndex-1)*this.Pager.PageSize+1;
            int pageMaxIndex = this.Pager.CurrentPageIndex * this.Pager.PageSize;
            
            this.Pager.RecordCount = ABll.GetRecordCount(strWhere);

            this.rptABrand.DataSource = ABll.GetListByPage(strWhere,ODBy,pageMinIndex,pageMaxIndex);
            this.rptABrand.DataBind();
            if (this.rptABrand.Items.Count == 0)
            {
                this.LiteralTips.Text = "对不起，暂时没有数据！";
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            rptABrandBind();
        }
    }
}
