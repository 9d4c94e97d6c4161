/*
 * Lists the child resources of one parent, taken from the query-string id, in a paged repeater,
 * and deletes ticked entries. Each request checks the browse permission. Binding runs only when an
 * id is present: it turns the id into a ParentId condition, sets the pager total and fetches the
 * current page's record window in ID order. The same binding is repeated after paging and after a
 * successful delete.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;

namespace VELTALIX.Shop.Web.Manage.Resource
{
    public partial class Resources : ManagePage
    {
        protected TextBox txKeyword;
        protected Button btnSearch;
        protected Repeater rptResources;
        protected Button btnDeleteSelecteds;
        protected Wuqi.Webdiyer.AspNetPager pager;

        VELTALIX.Shop.BLL.Resource re = new VELTALIX.Shop.BLL.Resource();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("资源管理", "浏览");
                if (!Page.IsPostBack)
                {
                    BindRptResources("1=1");
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        private void BindRptResources(string where)
        {
            // Without an id nothing is bound, so the repeater shows no rows.
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                string n = Request.QueryString["id"];
                
                // int.Parse makes sure only a number joins the clause, and a non-numeric id
                // throws: id 12 gives "1=1 and ParentId=12".
                string wheres = where + " and ParentId=" + int.Parse(n)+"";
                string orderBy = "ID asc";
                int recordIndexStart = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
                int recordIndexEnd = pager.CurrentPageIndex * pager.PageSize;
                pager.RecordCount = re.GetRecordCount(wheres);
                rptResources.DataSource = re.GetListByPage(wheres, orderBy, recordIndexStart, recordIndexEnd);
                rptResources.DataBind();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
           
        }

        protected void btnDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("资源管理", "删除");
                // The "0" seed keeps the comma list well formed: ticks on ids 5 and 7 give
                // "0,5,7".
                string selectedIds = "0";
                for (int i = 0; i < rptResources.Items.Count; i++)
                {
                    CheckBox _chkSelected = (CheckBox)rptResources.Items[i].FindControl("chkSelected");
                    Label lblId = (Label)rptResources.Items[i].FindControl("Label1");
                    if (_chkSelected != null && _chkSelected.Checked == true)
                    {
                        selectedIds = selectedIds + "," + lblId.Text.Trim();
                    }
                }
                if (re.DeleteList(selectedIds))
                {
                    MessageBox.Show(this, "删除成功！");
                    // Rebinding re-reads the id from the query string, so after a delete the same
                    // parent's children are shown again.
                    BindRptResources("1=1");
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            BindRptResources("1=1");
        }
    }
}
