/*
 * Shows a paged, searchable list of roles and deletes the checked ones. Conditions start with
 * vsKey ("1=1") and get extra clauses appended. BindrptRoles adds an exclusion of role ID 1 unless
 * the signed-in admin's own role is ID 1, and then loads the count and one page of rows. A search
 * saves its condition in ViewState for pager_PageChanged, and a delete sends a "0"-prefixed ID
 * list to the business layer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.Role
{
    public class List : ManagePage
    {
        protected System.Web.UI.WebControls.TextBox txKeyword;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Repeater rptRoles;
        protected System.Web.UI.WebControls.Button btnDeleteSelecteds;
        protected Wuqi.Webdiyer.AspNetPager pager;

         BLL.Role Role = new BLL.Role();
         BLL.Admin admin = new BLL.Admin();
        /// <summary>
        /// The value is both the always-true base condition and the key under which the search
        /// condition is saved.
        /// </summary>
        private const string vsKey = "1=1";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The browse permission is checked on every request, postbacks included; any
                // exception here redirects to the admin main page.
                CheckPower("角色管理", "浏览");
                if (!IsPostBack)
                {
                    BindrptRoles(vsKey);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        /// <summary>
        /// Loads the current admin from Session "AdminID", which must be present and numeric, and
        /// then loads that admin's role. If that role's ID is not 1, " and ID&lt;&gt;1" is appended
        /// so role 1 is hidden. Because the check runs on every bind, it also applies to saved
        /// search conditions.
        /// </summary>
        private void BindrptRoles(string where)
        {
            //只有超级管理员才可以配置权限
            if (Role.GetModel(admin.GetModel(int.Parse(Session["AdminID"].ToString())).RoleID).ID != 1)
            {
                where += " and ID<>1";
            }
            //构建查询条件
            //构建指定记录的sql
            string strWhere = where;
            string order = "ID asc";
            //构建排序条件
            //指定索引范围
            int startindex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            // Example: PageSize 15 on page 2 gives rows 16 to 30, sorted by ID ascending.
            int endindex = pager.CurrentPageIndex * pager.PageSize;
            //设置总记录数，创建分页
            this.pager.RecordCount = Role.GetRecordCount(strWhere);
            // The count and the page slice use the same condition, so the pager's total matches
            // the rows shown.
            rptRoles.DataSource = Role.GetListByPage(strWhere, order, startindex, endindex);

            rptRoles.DataBind();
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string strWhere = vsKey;
            if (txKeyword.Text.Trim() != "")
            {
                // Quotes are doubled because the keyword is placed inside a quoted LIKE pattern on
                // RName.
                strWhere += " and RName like '%" + txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            // The saved condition also excludes the role named '创造者', but the bind right below
            // uses strWhere without that clause. The exclusion therefore takes effect only from
            // the next page change.
            this.ViewState[vsKey] = strWhere + " and RName<>'创造者'";
            // The search restarts on page 1, so a smaller result is never requested past its last
            // page.
            this.pager.CurrentPageIndex = 1;
            BindrptRoles(strWhere);
        }


        protected void btnDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("角色管理", "删除");
                // The leading "0" means DeleteList always gets at least one value. Checking IDs 3
                // and 9 gives "0,3,9".
                string Selids = "0";
                string SelRoles = "";
                for (int i = 0; i < rptRoles.Items.Count; i++)
                {
                    System.Web.UI.WebControls.CheckBox chk = (System.Web.UI.WebControls.CheckBox)rptRoles.Items[i].FindControl("chkSelected");
                    System.Web.UI.WebControls.Label lbBizID = (System.Web.UI.WebControls.Label)rptRoles.Items[i].FindControl("Label1");
                    System.Web.UI.WebControls.Label lb = (System.Web.UI.WebControls.Label)rptRoles.Items[i].FindControl("Label2");
                    if (chk != null && chk.Checked)
                    {
                        Selids = Selids + "," + lbBizID.Text.Trim();
                        SelRoles = SelRoles + lb.Text.Trim() + ";";
                    }
                }
                if (Role.DeleteList(Selids))
                {
                    MessageBox.Show(this, "删除成功！");
                    // After a successful delete the list rebinds on the base condition, without
                    // the saved search.
                    BindrptRoles(vsKey);
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // If no search has been saved, paging falls back to the base condition.
            BindrptRoles(this.ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }
    }
}
