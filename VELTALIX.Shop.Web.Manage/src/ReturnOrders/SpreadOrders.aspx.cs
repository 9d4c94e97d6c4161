/*
 * Admin page for promotion withdrawal orders. The browse permission is checked on every load, and
 * the first load binds with an empty filter. Search builds a filter from member account, creation
 * day and operation day, and stores it in view state for paging. The "DoUpdate" row command sets
 * an order's status to 2 and records the time and the operator, unless its status is already 2.
 * Export writes the orders of one creation day into an Excel file built from a template in the
 * page folder, optionally limited to one status. It streams the file to the browser and then
 * deletes it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;
using VELTALIX.Shop.Common;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using AspNetPager = Wuqi.Webdiyer.AspNetPager;

namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    public class SpreadOrders : ManagePage
    {
        VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        VELTALIX.Shop.Model.Members mmb = new VELTALIX.Shop.Model.Members();
        VELTALIX.Shop.BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();
        VELTALIX.Shop.Model.Admin Ent_admin = new VELTALIX.Shop.Model.Admin();
        VELTALIX.Shop.BLL.ReturnFromSpread rs = new VELTALIX.Shop.BLL.ReturnFromSpread();
        VELTALIX.Shop.Model.ReturnFromSpread mrs = new VELTALIX.Shop.Model.ReturnFromSpread();
        VELTALIX.Shop.BLL.UserToBank utb = new VELTALIX.Shop.BLL.UserToBank();
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.BLL.Salesman Salesman = new VELTALIX.Shop.BLL.Salesman();
        /// <summary>
        /// vsKey is both the base condition "1=1" and the view-state key for the search filter.
        /// tempPath and outPutPath are set only during export.
        /// </summary>
        private const string vsKey = "1=1"; public string tempPath, outPutPath;
        protected System.Web.UI.WebControls.TextBox txAccount;
        protected DeathWebControls.Calendar calCreatDate;
        protected DeathWebControls.Calendar calOperateDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected DeathWebControls.Calendar Calendar1;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Repeater rptOrders;
        protected AspNetPager pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("推广提现订单", "浏览");
                if (!Page.IsPostBack)
                {
                    // The first load passes an empty filter, not the base condition.
                    BindRecord("");
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        private void BindRecord(string where)
        {
            string  _where = where;
            string orderby = "CreatDate desc";
            // The page becomes a 1-based inclusive row window. Page 3 with size 15 gives rows 31
            // to 45.
            int beginIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = rs.GetRecordCount(_where);
            rptOrders.DataSource = rs.GetOrderList(_where, orderby, beginIndex, endIndex);
            rptOrders.DataBind();
        }

        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Reuses the last search's filter, or the base condition if none was saved.
            BindRecord(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }

        /// <summary>
        /// 获取用户名
        /// </summary>
        public string GetUserName(int id, int type)
        {
            // type picks the source of the id: 0 gives the agent's McName, 1 the member's Account
            // and 2 the salesman's UserName. Any other value returns an empty string.
            string name = "";
            if (type == 0)
            {
                name = ag.GetModel(id).McName;
            }
            if (type == 1)
            {
                name = mb.GetModel(id).Account;
            }
            if (type == 2)
            {
                name = Salesman.GetModel(id).UserName;
            }

            return name;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string where = vsKey;
            // The account is matched through a subquery on Members, and its quotes are doubled to
            // stay inside the literal.
            if (txAccount.Text.Trim() != "")
            { where = where + " and T.UserID in (select UID from dbo.Members where Account like " + "'%" + txAccount.Text.Trim().Replace("'", "''") + "%'" + ")"; }

            // A chosen day D becomes the inclusive range "D 00:00:00" to "D 23:59:59", covering
            // the whole calendar day.
            if (calCreatDate.Text.Trim() != "")
            {
                where = where + " and T.CreatDate>='" + calCreatDate.Text.Trim().Replace("'", "''") + " 00:00:00'"; 
                where = where + " and T.CreatDate<='" + calCreatDate.Text.Trim().Replace("'", "''") + " 23:59:59'";
            }
            if (calOperateDate.Text.Trim() !="")
            {
                where = where + " and T.OperateDate>='" + calOperateDate.Text.Trim().Replace("'", "''") + " 00:00:00'";
                where = where + " and T.OperateDate<='" + calOperateDate.Text.Trim().Replace("'", "''") + " 23:59:59'";
            }
            // Kept so that pager_PageChanged applies the same filter.
            ViewState[vsKey] = where;
            BindRecord(where);             

        }

        protected void rptOrders_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "DoUpdate")
            {
                try
                {
                    CheckPower("推广提现订单", "修改");
                    // CommandArgument carries the order id. A non-numeric value throws and ends up
                    // in the catch's message.
                    mrs = rs.GetModel(Convert.ToInt32(e.CommandArgument));
                    // Status 2 is the processed state, the same value the export labels as
                    // processed, so repeating the command leaves the order as it is.
                    if (mrs.Status == 2)
                    {
                        MessageBox.Show(this, "该订单已经处理过，请勿重复处理！");
                        return;
                    }
                    mrs.Status = 2;
                    mrs.OperateDate = DateTime.Now;
                    // Needs an "AdminName" session entry. Without one, ToString throws and the
                    // catch shows the error.
                    mrs.Operator = Session["AdminName"].ToString();
                    if (rs.Update(mrs))
                    {
                        MessageBox.Show(this, "该订单处理成功！");
                    }
                    else
                    {
                        MessageBox.Show(this, "该订单处理失败！");
                    }
                    // Rebinds with an empty filter, so the current search and paging filter are
                    // not re-applied.
                    BindRecord("");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message);
                }
            }
        }

        //Excel导出
        protected void Button1_Click(object sender, EventArgs e)
        {
            try
    {
                // Exporting needs the modify permission, not just the browse permission.
                CheckPower("推广提现订单", "修改");
                string where = "";
                // The export is limited to a single creation day, so a day must be chosen.
                if (Calendar1.Text.Trim() == "" )
                {
                    MessageBox.Show(this, "请选择申请时间！"); return;               
                }

                
	            where = where+ " CreatDate>='" + Calendar1.Text.Trim().Replace("'", "''") + " 00:00:00'";
	            where = where+ " and CreatDate<='" + Calendar1.Text.Trim().Replace("'", "''") + " 23:59:59'";
                // "-1" means all statuses. Any other value is compared to Status as a quoted
                // string.
                if (DropDownList1.SelectedValue !="-1")
                {
                    where = where + " and Status='"+DropDownList1.SelectedValue.Replace("'", "''")+"'";
                }

                try
                {         
                    
	             
                            // The template test.xls and the output test1.xls both sit in the
                            // page's own folder.
                            tempPath = Server.MapPath(".") + "\\test.xls";
                            outPutPath = Server.MapPath(".") + "\\test1.xls";
                            ExcelHelper eh = new ExcelHelper(tempPath, outPutPath, false);
                            DataSet ds = rs.GetOrderList(where);
                            // Maps a result column index to a sheet column letter, A to P. A
                            // result with a 17th column would index past this array and throw.
                            string[] columns = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P" };
                            // Sheet rows start at 2 (i + 2), so row 1 is left as the template has
                            // it.
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                                {
                                    if (ds.Tables[0].Columns[j].ColumnName == "UserID")
                                    {
                                        // A UserID cell is replaced by a display name, resolved
                                        // through GetUserName using the same row's sType, so the
                                        // result must contain an sType column.
                                        eh.SetCells((i + 2).ToString(), columns[j], GetUserName(int.Parse(Convert.ToString(ds.Tables[0].Rows[i][j])), Convert.ToInt32(ds.Tables[0].Rows[i]["sType"])));
                                    }
                                    else if(ds.Tables[0].Columns[j].ColumnName == "Status")
                                    {
                                        // Status "2" is written as processed and any other value
                                        // as unprocessed.
                                        eh.SetCells((i + 2).ToString(), columns[j], Convert.ToString(ds.Tables[0].Rows[i][j]) == "2" ? "已处理" : "未处理");
                                    }
                                    else
                                        eh.SetCells((i + 2).ToString(), columns[j], Convert.ToString(ds.Tables[0].Rows[i][j]));
                                }
                            }

                            // Produces the output file at outPutPath, which is streamed next.
                            eh.OutputFile("EXCEL"); //转出来

                            // Clears buffered page output and headers so the response carries only
                            // the spreadsheet.
                            Response.ClearContent();
                            Response.ClearHeaders();

                            Response.ContentType = "application/vnd.ms-excel";
                            // The download name is the chosen day formatted as yyyy/MM/dd, joined
                            // with a fixed suffix and URL-encoded as UTF-8.
                            Response.AppendHeader("Content-Disposition", "online;filename=" + System.Web.HttpUtility.UrlEncode(DateTime.Parse(Calendar1.Text.Trim()).ToString("yyyy/MM/dd") + "推广提现订单订单.xls", System.Text.Encoding.UTF8));
                            Response.WriteFile(this.outPutPath);
                            Response.Flush();//刷新
                            Response.Close();
                            // The output file is removed once it has been written to the response.
                            File.Delete(outPutPath);//删除 

                        }

                        catch (Exception ex)
                        {
                            // Export failures write the full exception text into the response
                            // instead of showing an alert.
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
