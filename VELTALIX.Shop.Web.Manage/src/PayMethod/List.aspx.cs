/*
 * Shows payment methods a page at a time in id order, after checking the browse right. The delete
 * action checks the delete right and then, whatever is ticked, only shows a refusal message.
 */
using System;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Wuqi.Webdiyer;

namespace VELTALIX.Shop.Web.Manage.PayMethod
{
    public class List : ManagePage
    {
        protected Repeater rptPayMethods;
        protected LinkButton lnkDeleteSelecteds;
        protected AspNetPager pager;

        private VELTALIX.Shop.BLL.PayMethod pm = new VELTALIX.Shop.BLL.PayMethod();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("支付方式", "浏览");
                if (!Page.IsPostBack)
                {
                    bindPm();
                }
            }
            catch (Exception ex)
            {
                // A failed browse check sends the user back to the admin main page.
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        private void bindPm()
        {
            string strsql = "";      
            string strorder = "id asc";//排序
            // The filter string passed to both the count and the page query is empty. For page 2
            // with a page size of 20, First is 21 and End is 40.
            int First=(pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int End=pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = pm.GetRecordCount(strsql);//获取记录数
            rptPayMethods.DataSource = pm.GetListByPage(strsql,strorder,First,End);
            rptPayMethods.DataBind();
        }
        /// <summary>
        /// The repeater is bound only on the first load, so it must be rebound here after the pager
        /// moves.
        /// </summary>
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            bindPm();
        }

        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                // Without the delete right, the exception message is shown and the page stays
                // where it is.
                CheckPower("支付方式", "删除");
                string showMemo = "";
                string Ids = "0";
                for (int i = 0; i < rptPayMethods.Items.Count; i++)
                {
                    CheckBox chk = (CheckBox)rptPayMethods.Items[i].FindControl("chkSelected");//定义以复选框
                    Label lb = (Label)rptPayMethods.Items[i].FindControl("Label1");
                    Label b = (Label)rptPayMethods.Items[i].FindControl("Label2");
                    if (chk != null)
                    {
                        if (chk.Checked)
                        {
                            Ids = Ids + "," + lb.Text.Trim();
                            showMemo = showMemo + b.Text.Trim() + ";";
                        }
                    }
                }
                //此功能不允许删除
                MessageBox.Show(this, "不允许删除！");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }
    }
}
