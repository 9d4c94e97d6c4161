/*
 * Lists banks in a paged repeater and deletes the rows an administrator ticks. Every request,
 * postbacks included, first checks the browse permission. The first request binds the pager's
 * current page. Each pager change and each successful delete rebinds the same way: it computes a
 * record window from the pager's current page and size, reads the total count for the pager, and
 * fetches only that window sorted by SortNum descending.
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





namespace VELTALIX.Shop.Web.Manage.Bank
{
	public partial class List : ManagePage
	{
        protected Repeater rptBanks;
        protected LinkButton lnkDeleteSelecteds;
        protected Wuqi.Webdiyer.AspNetPager pager;

        VELTALIX.Shop.BLL.Bank bank = new VELTALIX.Shop.BLL.Bank();


            protected void Page_Load(object sender, EventArgs e)
            {
                try
                {
                    CheckPower("银行管理", "浏览");
                    if (!IsPostBack)
                    {
                        BindBanks();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a refused browse permission, sends the user back to
                    // the admin home page with the exception message.
                    MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
                }
            }
    

		
		private void BindBanks()
		{
            string orderBy="SortNum desc";

            // Converts the 1-based page index into an inclusive record range: page 3 with a page
            // size of 10 gives records 21 through 30.
            int recordIndexStart = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int recordIndexEnd = pager.CurrentPageIndex * pager.PageSize;
            // The empty condition counts every bank, so the pager's page total covers the whole
            // table.
            pager.RecordCount = bank.GetRecordCount("");
            rptBanks.DataSource = bank.GetListByPage("", orderBy, recordIndexStart, recordIndexEnd);
            rptBanks.DataBind();
		
		}


		protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
		{
			try
			{
				CheckPower("银行管理","删除");
				// Seeding with "0" means the list is never empty and each id can be appended after
				// a comma: ticks on ids 4 and 9 give "0,4,9".
				string selectedIds ="0";
                string selTitle = ""; 
				for(int i=0;i<rptBanks.Items.Count;i++)
				{
					CheckBox _chkSelected=(CheckBox)rptBanks.Items[i].FindControl("chkSelected");
					// Label1 in each repeater item carries the row id that goes into the delete
					// list.
					Label lblId=(Label)rptBanks.Items[i].FindControl("Label1");
                    Label lblTitle = (Label)rptBanks.Items[i].FindControl("Label2");
					if(_chkSelected!=null&&_chkSelected.Checked==true)
					{
						selectedIds=selectedIds+","+lblId.Text.Trim();
                        selTitle = selTitle + lblId.Text.Trim() + ",";
					}
				}
                if (bank.DeleteList(selectedIds))
                {
                    MessageBox.Show(this, "删除成功！");
                    // Rebinding after a successful delete reloads the current page so the removed
                    // rows disappear.
                    BindBanks();
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,ex.Message);
			}
		}

	
		protected void pager_PageChanged(object sender, EventArgs e)
		{
			BindBanks();
		}

       
	}
}
