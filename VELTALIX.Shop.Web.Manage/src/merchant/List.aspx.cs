/*
 * Lists merchants or agents from one table, page by page, depending on the dls query value.
 * Page_Load reads dls to pick which permission to check and which AgentLevel clause (strdls)
 * BindMerchant appends to every filter. dls=1 lists agents (AgentLevel above 0); any other
 * non-empty value lists ordinary merchants (0 or below). Search saves its filter in ViewState for
 * paging, and delete checks the matching delete right and refuses to remove an agent that still
 * has records under it. GetCityName, GetAgentLevel and GetParent are public and turn stored codes
 * into display text.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.merchant
{
    /// <summary>
    /// 商家管理-商家列表
    /// </summary>
    public class List : ManagePage
    {
        protected TextBox txKeyword;
        protected Button btnSearch;
        protected Repeater rptpsh;
        protected LinkButton lnkDeleteSelecteds;
        protected Wuqi.Webdiyer.AspNetPager pager;

        #region 页面初始化
        /// <summary>
        /// Always-true base condition, and also the ViewState key for the saved search filter.
        /// </summary>
        private const string vsKey = "1=1";

        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.BLL.Area area = new VELTALIX.Shop.BLL.Area();
        /// <summary>
        /// These are set in Page_Load on every request, postbacks included, so the delete handler
        /// in the same request knows which kind of list and which permission apply.
        /// </summary>
        private bool dls = false;
        private string strdls = "";

        private DataTable dt = null;

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender">无</param>
        /// <param name="e">无</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // A request without dls is sent back to the admin main page with an error message.
                if (!string.IsNullOrEmpty(Request.QueryString["dls"]))
                {
                    if (Request.QueryString["dls"] == "1")
                    {
                        CheckPower("代理商管理", "浏览");
                        // The leading space matters because the clause is appended directly after
                        // the caller's filter; for example, "1=1" becomes "1=1 and AgentLevel>0".
                        strdls = " and AgentLevel>0";
                        dls = true;
                    }
                    else
                    {
                        CheckPower("商家管理", "浏览");
                        strdls = " and AgentLevel<=0";
                    }
                }
                else
                {
                    MessageBox.ShowAndRedirect(this, "非法进入", "../AdminMain.aspx");
                }

                if (!IsPostBack)
                {
                    this.BindMerchant(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        /// <summary>
        /// 绑定商家列表
        /// </summary>
        /// <param name="where">查询条件</param>
        private void BindMerchant(string where)
        {
            // Every filter gets the AgentLevel clause chosen in Page_Load, so search and paging
            // stay within merchants or within agents.
            string strWhere = where + strdls;

            //排序
            string strOrder = "sortNum desc";

            int minRow;
            int maxRow;

            // Inclusive 1-based row range: page 2 with PageSize 20 gives rows 21 to 40.
            minRow = (this.pager.CurrentPageIndex - 1) * this.pager.PageSize + 1;
            maxRow = this.pager.CurrentPageIndex * this.pager.PageSize;

            //记录数
            this.pager.RecordCount = ag.GetRecordCount(strWhere);
            this.rptpsh.DataSource = ag.GetListByPage(strWhere, strOrder, minRow, maxRow);
            this.rptpsh.DataBind();
        }
        #endregion 页面初始化

        #region 按钮点击

        /// <summary>
        /// 删除选中数据
        /// </summary>
        /// <param name="sender">无</param>
        /// <param name="e">无</param>
        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                // dls was set by Page_Load earlier in this same request, so the delete right
                // matches the list being shown.
                if (dls)
                {
                    CheckPower("代理商管理", "删除");
                }
                else
                {
                    CheckPower("商家管理", "删除");
                }
                // Seeded with 0 so the list is never empty; for example, checked rows 12 and 15
                // give "0,12,15".
                string ids = "0";
                for (int i = 0; i < this.rptpsh.Items.Count; i++)
                {
                    CheckBox chkinfo = (CheckBox)this.rptpsh.Items[i].FindControl("chkSelected");
                    Label lblid = (Label)this.rptpsh.Items[i].FindControl("Label1");
                    if (chkinfo != null)
                    {
                        if (chkinfo.Checked)
                        {
                            ids = ids + "," + lblid.Text.Trim();
                        }
                    }
                }

                //如果选中代理商下包含下级商家，则无权操作
                if (ids.Length > 2 && ag.GetRecordCount("ToAgent in (" + ids.Substring(2, ids.Length - 2) + ")") > 0)
                {
                    // Reached when any checked id, after the leading "0," is stripped (for example
                    // "12,15"), appears as ToAgent on another record. With nothing checked, the
                    // length test skips this count.
                    MessageBox.Show(this, "选择代理商包含有下线商家，无法删除！");
                    return;
                }

                if (ag.DeleteList(ids))
                {
                    // On success the list rebinds with the base condition only, dropping any saved
                    // search, and shows no message.
                    this.BindMerchant(vsKey);

                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (Exception ex)
            {
                // Errors reload the list with the same dls value, so the same kind of record is
                // shown again.
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx?dls=" + Request.QueryString["dls"]);
            }
        }

        /// <summary>
        /// 换页事件
        /// </summary>
        /// <param name="sender">无</param>
        /// <param name="e">无</param>
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            this.BindMerchant(this.ViewState[vsKey] == null ? vsKey : (string)this.ViewState[vsKey]);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender">无</param>
        /// <param name="e">无</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string strWhere = vsKey;
            if (this.txKeyword.Text.Trim() != "")
            {
                // Quotes in the keyword are doubled before the value goes into the LIKE pattern on
                // McName.
                strWhere = strWhere + "and McName like '%" + this.txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            // The filter is stored without strdls, since BindMerchant adds that clause on each
            // bind.
            this.ViewState[vsKey] = strWhere;
            this.BindMerchant(strWhere);
        }

        /// <summary>
        /// 根据城市编码查找城市名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetCityName(string code)
        {
            // The code must be integer text; it is parsed and looked up as an area id, and that
            // area's AreaName is returned.
            return area.GetModel(int.Parse(code)).AreaName;
        }

        /// <summary>
        /// 根据代理商等级
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetAgentLevel(string num)
        {
            string str = "";
            // Maps the level codes -1 to 3 to display names; any other value, null included,
            // matches no case and returns an empty string.
            switch (num)
            {
                case "-1": str = "散户";
                    break;
                case "0": str = "普通商户";
                    break;
                case "1": str = "省级代理";
                    break;
                case "2": str = "市级代理";
                    break;
                case "3": str = "县/区级代理";
                    break;
            }
            return str;
        }

        /// <summary>
        /// 根据上级
        /// </summary>
        /// <param name="ToAgent"></param>
        /// <returns></returns>
        public string GetParent(int ToAgent)
        {
            // -1 and 0 return fixed text without a lookup; any other value is loaded as an agent
            // id, and that agent's McName is returned.
            if (ToAgent == -1)
            {
                return "无";
            }
            else if (ToAgent == 0)
            {
                return "远航集团";
            }
            else
            {
                return ag.GetModel(ToAgent).McName;
            }
        }
        #endregion 按钮点击
    }
}
