/*
 * Lists the children of one product category page by page, searches them by name and deletes
 * checked ones. The parent id comes from the query string on every request, and BindProductClass
 * always adds the fatherid condition for it. The search condition is kept in ViewState under the
 * key "1=1" so paging reuses it. Deletion needs the 商品分类/删除 right and is refused when any selected
 * category still has children.
 */
namespace VELTALIX.Shop.Web.Manage.ProductClass
{
    using VELTALIX.Shop.BLL;
    using VELTALIX.Shop.Common;
    using System;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;

    public class ClassNodeList : ManagePage
    {
        protected TextBox txKeyword;
        protected Button btnSearch;
        protected Repeater rptptype;
        protected LinkButton lnkDeleteSelecteds;
        protected AspNetPager pager;
        public ProductClass pc = new ProductClass();
        private int id = 0;
        private const string vsKey = "1=1";

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string where = "1=1";
            if ((this.txKeyword.Text.Trim() != ""))
            {
                where = ("1=1 and name like \'%" + this.txKeyword.Text.Trim().Replace("'", "''") + "%\'");
            }
            this.ViewState.Add("1=1", where);
            this.BindProductClass(where);
        }

        private void BindProductClass(string @where)
        {
            // where and @where name the same parameter, so the parent filter is part of the text
            // used below; for example "1=1" with id 5 becomes "1=1 and fatherid=5".
            @where = ((@where + " and fatherid=" + this.id));
            string strOrder = "sort asc";
            int pageIndex = this.pager.CurrentPageIndex;
            int pageSize = this.pager.PageSize;
            // Rows are requested by 1-based position: page 3 with size 10 asks for rows 21 through
            // 30. RecordCount is set first from the same condition.
            int endIndex = (this.pager.CurrentPageIndex * this.pager.PageSize);
            this.pager.RecordCount = this.pc.GetRecordCount(where);
            this.rptptype.DataSource = this.pc.GetListByPage(where, strOrder, ((pageIndex - 1) * pageSize + 1), endIndex);
            this.rptptype.DataBind();
        }

        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckPower("商品分类", "删除");
                // The list starts with "0" so each id can be appended after a comma; checking ids
                // 5 and 7 gives "0,5,7".
                string strCategoryID = "0";
                for (int i = 0; (i < this.rptptype.Items.Count); i++)
                {
                    CheckBox _checkBox = ((CheckBox)this.rptptype.Items[i].FindControl("chkSelected"));
                    Label IDLabel = ((Label)this.rptptype.Items[i].FindControl("Label1"));
                    if ((_checkBox != null))
                    {
                        if (_checkBox.Checked)
                        {
                            strCategoryID = (((strCategoryID + ",") + IDLabel.Text.Trim()));
                        }
                    }
                }
                // A length above 2 means at least one id was added; Substring(2) strips the "0,"
                // prefix, giving "5,7" for the child-count query.
                if (strCategoryID.Length > 2 && (this.pc.GetRecordCount(("fatherid in (" + strCategoryID.Substring(2, (strCategoryID.Length - 2)) + ")")) > 0))
                {
                    MessageBox.Show(this, "选中类型下包含有子分类，无法删除！");
                    return;
                }
                // The full string, leading 0 included, goes to DeleteList.
                if (this.pc.DeleteList(strCategoryID))
                {
                    MessageBox.Show(this, "删除成功！");
                    // After a delete the list is rebound without the stored search filter.
                    this.BindProductClass("1=1");
                    return;
                }
                MessageBox.Show(this, "删除失败！");
            }
            catch (Exception excep)
            {
                // On an exception the page reloads for the same parent and shows the message.
                MessageBox.ShowAndRedirect(this, excep.Message, "ClassNodeList.aspx?id=" + this.id);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                this.CheckPower("商品分类", "浏览");
                if (!String.IsNullOrEmpty(this.Request.QueryString["id"]))
                {
                    this.id = Convert.ToInt32(this.Request.QueryString["id"]);
                }
                if (!this.IsPostBack)
                {
                    this.BindProductClass("1=1");
                }
            }
            catch (Exception excep)
            {
                MessageBox.ShowAndRedirect(this, excep.Message, "../AdminMain.aspx");
            }
        }

        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // With no search stored, paging falls back to "1=1", the unfiltered child list.
            this.BindProductClass((((this.ViewState[("1=1")] == null)) ? "1=1" : ((string)(this.ViewState[("1=1")]))));
        }
    }
}
