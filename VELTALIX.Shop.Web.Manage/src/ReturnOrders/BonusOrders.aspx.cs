/*
 * Lists daily rebate withdrawal orders page by page. An admin can filter them by member account,
 * creation day and processing day, mark one order as processed, and export one day's orders to an
 * Excel file. Search terms are kept in ViewState so paging rebuilds the same filter, while the
 * first load and the rebind after marking use an empty filter. Browsing needs the browse
 * permission; marking and exporting check the modify permission. Order data comes from
 * ReturnFromBonus and account names from Members.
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
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    public partial class BonusOrders : ManagePage
    {
        private BLL.Members mb = new BLL.Members();
        private Model.Members mmb = new Model.Members();
        private BLL.Admin admin = new BLL.Admin();
        private Model.Admin Ent_admin = new Model.Admin();
          /// <summary>
          /// Serves both as the ViewState key for the saved search terms and as the always-true
          /// start of every built filter, to which each condition is appended with " and".
          /// </summary>
          private const string vsKey = "1=1";
        private ReturnFromBonus rb = new ReturnFromBonus();
        private Model.ReturnFromBonus Ent_rb = new Model.ReturnFromBonus();
        private UserToBank utb = new UserToBank();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("每日返利", "浏览");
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

        private void BindRecord(string where)
        {
            string strWhere = where;
            string orderby = "CreatDate desc";
            // Pager indexes are 1-based and the range is inclusive: page 3 with a page size of 10
            // asks for rows 21 to 30.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            // The count uses the same filter as the list, so the pager's page links match the
            // filtered rows.
            pager.RecordCount = rb.GetRecordCount(strWhere);
            rptOrders.DataSource = rb.GetOrderList(strWhere, orderby, startIndex, endIndex) ;
            rptOrders.DataBind();
        }

        protected void pager_PageChanged(object sender, EventArgs e)
        {
            string[] terms = ViewState[vsKey] as string[];
            // Without three saved terms, as before any search, the bare 1=1 filter is used, which
            // lists every order.
            BindRecord((terms == null || terms.Length != 3) ? vsKey : BuildSearchWhere(terms[0], terms[1], terms[2]));
        }

        private string BuildSearchWhere(string account, string creatDate, string operateDate)
        {
            string strsql = vsKey;
            if (!string.IsNullOrEmpty(account))
            {
                // The account matches anywhere in the member's account name through a subquery on
                // Members. Quotes are doubled to keep the value inside the literal.
                strsql = strsql + " and T.UserID in (select UID from dbo.Members where Account like '%" + account.Replace("'", "''") + "%')";
            }
            if (!string.IsNullOrEmpty(creatDate))
            {
                // A day value D becomes the range D 00:00:00 to D 23:59:59, covering the whole
                // day. The processing day below follows the same pattern.
                strsql = strsql + " and T.CreatDate>='" + creatDate.Replace("'", "''") + " 00:00:00'";
                strsql = strsql + " and T.CreatDate<='" + creatDate.Replace("'", "''") + " 23:59:59'";
            }
            if (!string.IsNullOrEmpty(operateDate))
            {
                strsql = strsql + " and T.OperateDate>='" + operateDate.Replace("'", "''") + " 00:00:00'";
                strsql = strsql + " and T.OperateDate<='" + operateDate.Replace("'", "''") + " 23:59:59'";
            }
            return strsql;
        }
        public string GetUserName(int id)
        {
            // Returns an empty string when the member's account value is null.
            object o = mb.GetModel(id).Account;
            if (o == null)
                return "";
            else
                return o.ToString();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Terms are saved before binding so pager_PageChanged can rebuild the same filter on
            // later pages.
            string[] terms = new string[] { txAccount.Text.Trim(), calCreatDate.Text.Trim(), calOperateDate.Text.Trim() };
            ViewState[vsKey] = terms;
            BindRecord(BuildSearchWhere(terms[0], terms[1], terms[2]));
        }

        protected void rptOrders_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "DoUpdate")
            {
                try
                {
                    CheckPower("每日返利", "修改");
                    Ent_rb = rb.GetModel(Convert.ToInt32(e.CommandArgument));
                    // Status 2 marks a processed order, so a second click on such an order is
                    // refused here.
                    if (Ent_rb.Status == 2)
                    {
                        MessageBox.Show(this, "该订单已经处理过，请勿重复处理！");
                        return;
                    }
                    Ent_rb.Status = 2;
                    Ent_rb.OperateDate = DateTime.Now;
                    Ent_rb.Operator = Session["AdminName"].ToString();
                    if (rb.Update(Ent_rb))
                    {
                        MessageBox.Show(this, "该订单处理成功！");
                    }
                    else
                    {
                        MessageBox.Show(this, "该订单处理失败！");
                    }
                    // Rebinds with an empty filter, so after marking, the list shows all orders
                    // rather than the last search.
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
                // An export needs a creation day. The Status condition is added only when the
                // drop-down value is not -1.
                if (Calendar1.Text.Trim() == "")
                {
                    MessageBox.Show(this, "请选择申请时间！");
                    return;
                }
                where = where + " CreatDate>='" + Calendar1.Text.Trim().Replace("'", "''") + " 00:00:00'";
                where = where + " and CreatDate<='" + Calendar1.Text.Trim().Replace("'", "''") + " 23:59:59'";
                if (DropDownList1.SelectedValue != "-1")
                {
                    where = where + " and Status='" + DropDownList1.SelectedValue.Replace("'", "''") + "'";
                }
                try
                {
                    tempPath = Server.MapPath(".") + "\\test.xls";
                    outPutPath = Server.MapPath(".") + "\\test1.xls";

                    // Built from the template path test.xls and the output path test1.xls in this
                    // page's folder. The output file is sent and then deleted below.
                    ExcelHelper excel = new ExcelHelper(tempPath, outPutPath, false);
                    DataSet ds = rb.GetOrderList(where);
                    //根据模板文件的列数新建一个数组
                    string[] strArr = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P" };

                    //把数据写入模板表格中  
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // 把源数据的每一列数据到目标EXCEL表格 
                        for (int n = 0; n < ds.Tables[0].Columns.Count; n++)
                        {
                            // Cells go in row i + 2, leaving the first sheet row to the template.
                            // Column n takes the n-th letter, and there are letters only for the
                            // first sixteen columns, A to P.
                            if (ds.Tables[0].Columns[n].ColumnName == "UserID")
                            {
                                // The stored member id is replaced by that member's account name.
                                excel.SetCells((i + 2).ToString(), strArr[n], mb.GetModel(int.Parse(Convert.ToString(ds.Tables[0].Rows[i][n]))).Account);
                            }
                            else if (ds.Tables[0].Columns[n].ColumnName == "Status")
                            {
                                // Status 2 is written as processed (已处理) and any other value as
                                // unprocessed (未处理).
                                excel.SetCells((i + 2).ToString(), strArr[n], (Convert.ToString(ds.Tables[0].Rows[i][n])) == "2" ? "已处理" : "未处理");
                            }
                            else
                            excel.SetCells((i + 2).ToString(), strArr[n], (Convert.ToString(ds.Tables[0].Rows[i][n])));
                        }
                    }

                    //将EXCEL导出
                    excel.OutputFile("EXCEL");

                    // Clearing content and headers drops the page's own output, so the response
                    // carries only the file. The file name is the chosen day formatted yyyy/MM/dd
                    // plus a fixed suffix, URL-encoded as UTF-8.
                    Response.ClearContent();
                    Response.ClearHeaders();
                    //指定文件流
                    Response.ContentType = "application/vnd.ms-excel";
                    //新建文件名
                    Response.AppendHeader("Content-Disposition", "online;filename=" + HttpUtility.UrlEncode((DateTime.Parse(Calendar1.Text.Trim())).ToString("yyyy/MM/dd") + "每日返利提现订单.xls", System.Text.Encoding.UTF8));
                    Response.WriteFile(outPutPath);
                    Response.Flush();
                    Response.Close();
                    // Runs after Close, so the output file is removed only once it has been
                    // written to the response.
                    System.IO.File.Delete(outPutPath);
                }
                catch (Exception error)
                {
                    // Errors while building or sending the file are written as text into the
                    // response. Permission and empty-day failures reach the outer catch and its
                    // message box instead.
                    Response.Write(error.ToString());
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
