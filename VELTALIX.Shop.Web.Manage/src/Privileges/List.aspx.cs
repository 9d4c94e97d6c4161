/*
 * Shows the privilege library in a Repeater paged by an AspNetPager, after checking browse
 * permission. BindPower asks the business layer for the total count and for one page of rows
 * ordered by ID. The delete handler collects the IDs of checked rows and, on success, rebinds the
 * first unfiltered list.
 */
using System;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.Privileges
{
	public partial class List :ManagePage
	{
        VELTALIX.Shop.BLL.Privileges power = new VELTALIX.Shop.BLL.Privileges();
        VELTALIX.Shop.Model.Privileges mpower = new VELTALIX.Shop.Model.Privileges();

		protected void Page_Load(object sender, EventArgs e)
		{
			try{
                CheckPower("权限库", "浏览");
				if(!this.Page.IsPostBack)
				{
					BindPower("1=1");
				}
			}
			catch(Exception ex)
			{
				MessageBox.ShowAndRedirect(this,ex.Message,"../AdminMain.aspx");

			}
		}
        private void BindPower(string where)
        {

            string str_where = where;
            string orderby = "ID asc";
            // The pager page is 1-based, and the range is inclusive, so page 3 of size 10 gives
            // rows 21 to 30.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            // The record count must be set so the pager can work out how many pages to show.
            pager.RecordCount = this.power.GetPowerRecordCount(str_where);
            this.rptPrivileges.DataSource = this.power.GetPowerListByPage(str_where, orderby, startIndex, endIndex);
            this.rptPrivileges.DataBind();
           
        }

		protected void btnSearch_Click(object sender, System.EventArgs e){
		}
		protected void btnDeleteSelecteds_Click(object sender, System.EventArgs e)
		{
			try{
                CheckPower("权限库", "删除");
				//循环每一列
				string sIDList="0";
				for(int i=0;i<rptPrivileges.Items.Count;i++)
				{
					CheckBox chkSelected = (CheckBox)rptPrivileges.Items[i].FindControl("chkSelected");
					// The label in each item carries that row's ID.
					Label lblId = (Label)rptPrivileges.Items[i].FindControl("Label1");

					if(chkSelected != null)
					{
						if(chkSelected.Checked)
						{
							sIDList = sIDList + ","+lblId.Text.Trim();
						}

					}
				}
                if (power.DeleteList(sIDList))
                {
                    MessageBox.Show(this, "删除成功！");
                    // After deletion the list is rebound with the unfiltered condition, keeping
                    // the current pager page.
                    BindPower("1=1");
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
            BindPower("1=1");
        }
}
}
