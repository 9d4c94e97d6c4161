/*
 * Manages commission withdrawal orders: it lists them page by page with optional filters, marks
 * one order as processed, and exports one day's orders to Excel. Filters are built into a
 * condition string that starts with 1=1 and is kept in ViewState under that same key, so page
 * changes can reuse it. The export fills a template workbook cell by cell, then streams the result
 * to the browser.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using DeathWebControls;
using System.IO;
using System.Data.OleDb;

namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    /// <summary>
    /// 提取现金的订单
    /// </summary>
    public partial class CommissionOrders : ManagePage
    {
        /// <summary>
        /// Serves both as the ViewState key for the saved search and as the neutral starting
        /// condition that each added " and ..." clause follows.
        /// </summary>
        private const string vsKey = "1=1";
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.Model.Agent mag = new VELTALIX.Shop.Model.Agent();
        VELTALIX.Shop.BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();
        VELTALIX.Shop.Model.Admin Ent_admin = new VELTALIX.Shop.Model.Admin();
        VELTALIX.Shop.BLL.ReturnCommission rc = new VELTALIX.Shop.BLL.ReturnCommission();
        VELTALIX.Shop.Model.ReturnCommission Ent_rc = new VELTALIX.Shop.Model.ReturnCommission();
        VELTALIX.Shop.BLL.UserToBank utb = new VELTALIX.Shop.BLL.UserToBank();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Browsing needs the 提成提现订单/浏览 permission on every request. Any exception from
                // that check or from the first bind sends the user to the admin main page.
                CheckPower("提成提现订单", "浏览");
                if (!Page.IsPostBack)
                {
                    BindRecord("");
                }
              
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }

        }
        /// <summary>
        /// 分页列表中数据绑定
        /// </summary>
        private void BindRecord(string where)
        {
            string str_where = where;
            string str_order = "CreatDate desc";
            // Converts the pager's 1-based page into an inclusive row range; for example, page 3
            // with 10 rows per page gives rows 21 to 30.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = rc.GetRecordCount(str_where);
            rptOrders.DataSource = rc.GetOrderList(str_where, str_order, startIndex, endIndex);
            rptOrders.DataBind();
        }

        /// <summary>
        /// 分页控件切换
        /// </summary>
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Reuses the condition stored by btnSearch_Click, or falls back to 1=1 when no search
            // has been made.
            BindRecord(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }

        /// <summary>
        /// 获取用户名称
        /// </summary>
        public string GetUserName(int id)
        {
            // Looks the name up in the Agent table by user id; a null McName comes back as an
            // empty string.
            object name = ag.GetModel(id).McName;
            return name == null ? "" : name.ToString();
        }

        /// <summary>
        /// 按条件搜索
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string where = vsKey;
            // Each filter appends an " and ..." clause with single quotes doubled. A date filter
            // covers that whole day, from 00:00:00 to 23:59:59.
            if (txAccount.Text.Trim() != "")
            {
                where += " and T.UserID in (select ID from dbo.Agent where LoginName like '%" + txAccount.Text.Trim().Replace("'", "''") + "%')";
            }
              if (calCreatDate.Text.Trim() != "")
            {
                where += " and T.CreatDate>='" + calCreatDate.Text.Trim().Replace("'", "''") + " 00:00:00'";
                where += " and T.CreatDate<='" + calCreatDate.Text.Trim().Replace("'", "''") + " 23:59:59'";
            }
              if (calOperateDate.Text.Trim() != "")
              {
                  where += " and T.OperateDate>='" + calOperateDate.Text.Trim().Replace("'", "''") + " 00:00:00'";
                  where += " and T.OperateDate<='" + calOperateDate.Text.Trim().Replace("'", "''") + " 23:59:59'";
              }
            ViewState[vsKey] = where;
            BindRecord(where);
        }
        /// <summary>
        /// 订单审核
        /// </summary>
        protected void rptOrders_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "DoUpdate")
            {
                try
                {
                    CheckPower("提成提现订单", "修改");
                    Ent_rc = rc.GetModel(Convert.ToInt32(e.CommandArgument));
                    
                    // Status 2 is the value the export shows as 已处理, so a second click on a
                    // processed order reports it instead of updating again.
                    if (Ent_rc.Status == 2)
                    {
                        MessageBox.Show(this, "该订单已经处理过，请勿重复处理！");
                        return;
                    }

                    //订单审核
                    Ent_rc.Status = 2;
                    Ent_rc.OperateDate = DateTime.Now;
                    // Session["AdminName"] is set at login. ToString throws if the session no
                    // longer holds it, and the catch below reports that.
                    Ent_rc.Operator = Session["AdminName"].ToString();
                   
                    if (rc.Update(Ent_rc))
                    {
                        MessageBox.Show(this, "该订单处理成功！");
                    }
                    else
                    {
                        MessageBox.Show(this, "该订单处理失败！");
                    }
                    // Rebinds with an empty condition, so the list shows all orders after an
                    // update whether or not a search was active.
                    BindRecord("");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message);
                }
            }
        }
    
        public string tempPath;
        public string outPutPath;

        protected void Button1_Click(object sender, EventArgs e)
        {
            
            try
            {
                CheckPower("每日返利", "修改");
                string where = "";
                // The export needs the 每日返利/修改 permission and a chosen application date. The
                // condition covers that day and is narrowed to one status unless the list shows
                // -1.
                if (Calendar1.Text.Trim() == "")
                {
                    MessageBox.Show(this, "请选择申请时间！");
                    return;
                }
                where += " CreatDate>='" + Calendar1.Text.Trim().Replace("'", "''") + " 00:00:00'";
                where += " and CreatDate<='" + Calendar1.Text.Trim().Replace("'", "''") + " 23:59:59'";
                if (DropDownList1.SelectedValue != "-1")
                {
                    where += " and Status='" + DropDownList1.SelectedValue.Replace("'", "''") + "'";
                }
                try
                {
                    tempPath = Server.MapPath(".") +"\\test.xls";
                    outPutPath = Server.MapPath(".") + "\\test1.xls";

                    ExcelHelper eh =new ExcelHelper(tempPath, outPutPath, false);
                    DataSet ds = rc.GetOrderList(where);
                    // There are sixteen column letters, and result column j goes to letter
                    // TDName[j]; a result with more than sixteen columns would index past the
                    // array.
                    string[] TDName = new string[] { "A", "B", "C", "D", "E", "F", "G","H","I","J","K","L","M","N","O","P" };
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                        {
                            if (ds.Tables[0].Columns[j].ColumnName == "UserID")
                            {
                                // Data starts at spreadsheet row 2, so result row 0 fills row 2.
                                // UserID values are replaced by the agent name, and Status becomes
                                // 已处理 for 2 or 未处理 otherwise.
                                eh.SetCells((i+2).ToString(),TDName[j],ag.GetModel(int.Parse(Convert.ToString(ds.Tables[0].Rows[i][j]))).McName);
                            }
                            else if (ds.Tables[0].Columns[j].ColumnName == "Status")
                            {
                                eh.SetCells((i + 2).ToString(), TDName[j], Convert.ToString(ds.Tables[0].Rows[i][j]) == "2" ? "已处理" : "未处理");
                            }
                            else
                                eh.SetCells((i + 2).ToString(), TDName[j], Convert.ToString(ds.Tables[0].Rows[i][j]));
                        }
                       
                    }
                    
                    eh.OutputFile("EXCEL");
                    Response.ClearContent();
                    Response.ClearHeaders();
                    Response.ContentType = "application/vnd.ms-excel";
                    // The file name is the chosen date formatted yyyy/MM/dd plus a fixed suffix,
                    // URL-encoded as UTF-8.
                    Response.AppendHeader("Content-Disposition", "online;filename=" + HttpUtility.UrlEncode(DateTime.Parse(Calendar1.Text.Trim()).ToString("yyyy/MM/dd") + "提成提现订单.xls", System.Text.Encoding.UTF8));
                    Response.WriteFile(outPutPath);
                    Response.Flush();
                    Response.Close();
                    // The generated file is removed only after the response has been flushed and
                    // closed.
                    File.Delete(outPutPath);
                }
                catch (Exception ex)
                {
                    // Errors during the export are written straight into the response as the full
                    // exception text. Errors before it, such as the permission check, are shown in
                    // a message box by the outer catch.
                    Response.Write(ex.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

        }

    }
}
