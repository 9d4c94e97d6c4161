/*
 * Admin product list with paging, keyword search and bulk delete, plus public helpers that resolve
 * a product's picture, class, brand and stock by id. Page_Load checks the browse permission and
 * binds the first page on the first request. Search saves its where clause in view state, so
 * pager_PageChanged can rebind with the same filter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;
using Wuqi.Webdiyer;
using Web.Shop.Data;

namespace VELTALIX.Shop.Web.Manage.Products
{
    public partial class List : ManagePage
    {
        public BLL.Products pd = new BLL.Products();
        private BLL.Product_Pic ppic = new BLL.Product_Pic();
        private Model.Product_Pic Mpic = new Model.Product_Pic();
        private BLL.ProductClass pc = new BLL.ProductClass();
        private Model.ProductClass mpc = new Model.ProductClass();
        private BLL.ProductBrand pb = new BLL.ProductBrand();
        private Model.ProductBrand mpb = new Model.ProductBrand();
        private BLL.ProductParam param = new BLL.ProductParam();
        private Model.ProductParam mparam = new Model.ProductParam();
        private DataTable dt = null;
        /// <summary>
        /// The string "1=1" serves two purposes. It is the view state key for the saved filter, and
        /// it is the unfiltered where clause that search conditions are appended to.
        /// </summary>
        private const string vsKey = "1=1";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("平台商品", "浏览");
                if (!IsPostBack)
                {
                    Products(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        private void Products(string where)
        {
            string whereStr = where;
            string orderby = "ID desc";
            // Rows are fetched by 1-based position: page 3 with 20 per page gives start 41 and end
            // 60. RecordCount is set from the same where clause so the pager's count matches the
            // rows bound.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = pd.GetRecordCount(whereStr);
            rptProducts.DataSource = pd.GetListByPage(whereStr, orderby, startIndex, endIndex);
            rptProducts.DataBind();
        }

        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("平台商品", "删除");
                // Starting with "0" keeps the id list non-empty even when nothing is checked.
                // Checking the rows whose labels hold 12 and 15 yields "0,12,15".
                string strids = "0";
                for (int i = 0; i < rptProducts.Items.Count; i++)
                {
                    CheckBox chk = (CheckBox)rptProducts.Items[i].FindControl("chkSelected");
                    // Each row's id is read from its Label1 text. Rows without the checkbox are
                    // skipped.
                    Label lbl = (Label)rptProducts.Items[i].FindControl("Label1");
                    if (chk != null)
                    {
                        if (chk.Checked)
                        {
                            strids = strids + "," + lbl.Text.Trim();
                        }
                    }
                }
                if (pd.DeleteList(strids))
                {
                    MessageBox.Show(this, "删除成功！");
                    // After a delete the list is rebound with the default condition.
                    Products(vsKey);
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }

            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
            }
        }


        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // The saved search filter is reused, falling back to the unfiltered condition when no
            // search has run.
            Products(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {


            string strWhere = vsKey;
            if (txKeyword.Text.Trim() != "")
            {
                // Single quotes in the keyword are doubled before it is placed inside the quoted
                // LIKE pattern.
                strWhere += "and name like '%" + txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            // Storing the clause keeps the filter in place when the pager changes page on later
            // postbacks.
            ViewState[vsKey] = strWhere;
            Products(strWhere);
        }

        public string GetPicUrl(string id)
        {
            Mpic = ppic.GetModelByProductID(int.Parse(id));
            string str = Mpic.Pic_Path;
            // Pic_Path may hold several paths separated by '|'. Only the first is returned, or the
            // whole string when there is no separator.
            string[] strs = str.Split('|');
            return strs[0];
        }
        public string GetClass(string id)
        {
            return pc.GetModel(int.Parse(id)).name;
        }
        public string GetBrand(string id)
        {
            // "0", null or an empty id all mean no brand, and a fixed text is returned without a
            // lookup.
            if (id == "0" || id == null || id == "")
            {
                return "无";
            }
            else
            {
                return pb.GetModel(int.Parse(id)).name;
            }

        }
        public int GetStock(int id)
        {
           
            // When the product has ProductParam rows matched by PID, stock comes from
            // Products.GetStock; otherwise it is the product record's own Stock field. dt is a
            // shared field that each call overwrites.
            dt = param.GetList("PID=" + id).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return pd.GetStock(id);
            }
            else
            {
                return pd.GetModel(id).Stock;
            }
        }
        
    }
}
