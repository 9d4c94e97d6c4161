/*
 * Manages a paged list of articles of one type, chosen by the Type query value (1, 2 or 3), and
 * each type is checked against its own permission label. Conditions are SQL fragments that begin
 * with "TypeID=n". A search stores its fragment in ViewState under vsKey so that pager_PageChanged
 * can apply it again. BindNews turns the pager's current page into a 1-based row range and asks
 * the business layer for the record count and that slice. Deleting collects IDs from the checked
 * repeater rows and rebinds the list when the delete succeeds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.Article
{
    public class List : ManagePage
    {
        protected System.Web.UI.WebControls.TextBox txKeyword;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Repeater rptArticles;
        protected System.Web.UI.WebControls.LinkButton lnkDeleteSelecteds;
        protected Wuqi.Webdiyer.AspNetPager pager;

        private BLL.Article Arc=new BLL.Article();
        private Model.Article Ent_Arc=new Model.Article();
        private BLL.Admin admin = new BLL.Admin();
        private Model.Admin Ent_admin = new Model.Admin();
        /// <summary>
        /// Stays 0 when no Type is given. It is parsed on every request, postbacks included,
        /// because the event handlers build their conditions from it.
        /// </summary>
        private int TypeID = 0;
         /// <summary>
         /// The value is used only as the ViewState key for the saved search condition.
         /// </summary>
         private const string vsKey = "1=1";  
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
                {
                    // A non-numeric Type makes int.Parse throw, and any exception raised in this
                    // block ends in the redirect to the admin main page with its message.
                    TypeID = int.Parse(Request.QueryString["Type"]);
                    if (TypeID == 1) CheckPower("公告管理", "浏览");
                    if (TypeID == 2) CheckPower("新闻动态", "浏览");
                    if (TypeID == 3) CheckPower("静态内容", "浏览");
                }
                if (!IsPostBack)
                {
                    // The first load filters by type only; later binds come from the search,
                    // paging or delete handlers.
                    string strWhere = "TypeID=" + TypeID;
                    BindNews(strWhere);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        
        private void BindNews(string where)
        {
            //构建查询条件
            //构建指定记录的sql
            string strWhere = where;
            //构建排序条件
            string order = "id desc";
            //指定索引范围
            int startindex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            // The range is 1-based and inclusive. Example: PageSize 10 on page 3 gives startindex
            // 21 and endindex 30.
            int endindex = pager.CurrentPageIndex * pager.PageSize;
            //设置总记录数，创建分页
            this.pager.RecordCount = Arc.GetRecordCount(strWhere);
            // RecordCount is set first so the pager can size its page links. The slice is sorted
            // by id, newest first.
            rptArticles.DataSource = Arc.GetListByPage(strWhere, order, startindex, endindex);
            rptArticles.DataBind();
        }
         protected void btnSearch_Click(object sender, EventArgs e)
        {
            string strWhere = "TypeID=" + TypeID;
            if (txKeyword.Text.Trim() != "")
            {
                // Single quotes in the keyword are doubled before they go inside the quoted LIKE
                // pattern. The TypeID clause is kept, so results stay within the current type.
                strWhere = "TypeID=" + TypeID + " and Title like '%" + txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            this.ViewState[vsKey] = strWhere;
            // Going back to page 1 stops a smaller result set from being asked for a page past its
            // end.
            this.pager.CurrentPageIndex = 1;
            BindNews(strWhere);
        }
        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                // Only types 1 to 3 may delete; a missing or other Type reaches the catch and
                // redirects to the list.
                if (TypeID < 1 || TypeID > 3)
                {
                    throw new Exception("非法进入");
                }
                string Title = "";
                if (TypeID == 1)
                {
                    CheckPower("公告管理", "删除");
                    Title = "公告";
                }
                if (TypeID == 2)
                {
                    CheckPower("新闻动态", "删除");
                    Title = "新闻";
                }
                if (TypeID == 3)
                {
                    CheckPower("静态内容", "删除");
                    Title = "静态类容";
                }
                // Selids starts with "0", so the list passed on is never empty. Checking rows with
                // IDs 7 and 12 gives "0,7,12", and with nothing checked DeleteList receives just
                // "0".
                string Selids = "0";
                string SelTitle = "";
                for (int i = 0; i < rptArticles.Items.Count; i++)
                {
                    CheckBox chk = (CheckBox)rptArticles.Items[i].FindControl("chkSelected");
                    Label lbBizID = (Label)rptArticles.Items[i].FindControl("Label1");
                    Label lbl = (Label)rptArticles.Items[i].FindControl("Label2");
                    if (chk != null && chk.Checked)
                    {
                        Selids = Selids + "," + lbBizID.Text.Trim();
                        SelTitle = SelTitle + "," + lbl.Text.Trim() + "；";
                    }
                }
                if (Arc.DeleteList(Selids))
                {
                    // After a delete the list rebinds on the type-only condition and ignores any
                    // search saved in ViewState.
                    BindNews("TypeID=" + TypeID);
                }
                else
                {
                    MessageBox.Show(this,"删除失败！");
                }

            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx?Type=" + TypeID);
            }
        }

        /// <summary>
        /// Converts the id through its string form to an int, loads that admin and returns its
        /// Account; a non-numeric id throws in int.Parse.
        /// </summary>
        public string AdminName(object id)
        {
            Ent_admin = admin.GetModel(int.Parse(id.ToString()));
            return Ent_admin.Account;

        }


        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // ViewState holds nothing until a search has run on this page, and in that case paging
            // falls back to the type-only condition.
            BindNews(this.ViewState[vsKey] == null ? "TypeID=" + TypeID : (string)ViewState[vsKey]);
        }
    }
}
