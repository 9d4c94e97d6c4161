/*
 * Adds one region record from a form. The save handler first checks the caller's 地区管理/添加
 * permission, then validates every text box and collects all problems into one message. It then
 * copies the inputs into a Model.AreaCN and hands it to BLL.AreaCN.Add. After a save the page
 * reloads itself empty for the next entry; cancel goes back to the list.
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
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Web.Manage.AreaCN
{
    /// <summary>
    /// 添加区域管理（省份，城市）
    /// </summary>
    public partial class Add : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
  
        /// <summary>
        /// 保存
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the permission check is shown with its message and sends the
                // user to list.aspx, so nothing below runs without the permission.
                CheckPower("地区管理", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Errors are appended rather than reported one at a time, so a form with three bad
            // fields shows all three in one box. The doubled backslash puts the two characters \
            // and n into the text, not a line break.
            string strErr = "";
            if(!PageValidate.IsNumber(this.txtParentID.Text))
            {
                strErr+="ParentID格式错误！\\n";	
            }
            if(this.txtAreaState.Text.Trim().Length==0)
            {
                strErr+="AreaState不能为空！\\n";	
            }
            if(this.txtAreaStateAB.Text.Trim().Length==0)
            {
                strErr+="AreaStateAB不能为空！\\n";	
            }
            if(this.txtAreaCity.Text.Trim().Length==0)
            {
                strErr+="AreaCity不能为空！\\n";	
            }
            if(this.txtAreaCode.Text.Trim().Length==0)
            {
                strErr+="AreaCode不能为空！\\n";	
            }
            if(this.txtAreaSpellCN.Text.Trim().Length==0)
            {
                strErr+="AreaSpellCN不能为空！\\n";	
            }
            if(this.txtzm_code.Text.Trim().Length==0)
            {
                strErr+="zm_code不能为空！\\n";	
            }
            if(!PageValidate.IsNumber(this.txtAreaRecommend.Text))
            {
                strErr+="AreaRecommend格式错误！\\n";	
            }
            if(strErr!="")
            {
                MessageBox.Show(this,strErr);
                return;
            }
            // These parses run only after IsNumber has accepted both numeric fields. The text
            // fields were checked after Trim but are stored as typed, keeping any surrounding
            // spaces.
            int ParentID=int.Parse(this.txtParentID.Text);
            string AreaState=this.txtAreaState.Text;	
            string AreaStateAB=this.txtAreaStateAB.Text;	
            string AreaCity=this.txtAreaCity.Text;	
            string AreaCode=this.txtAreaCode.Text;	
            string AreaSpellCN=this.txtAreaSpellCN.Text;	
            string zm_code=this.txtzm_code.Text;	
            int AreaRecommend=int.Parse(this.txtAreaRecommend.Text);

            
            VELTALIX.Shop.Model.AreaCN model = new VELTALIX.Shop.Model.AreaCN();
            model.ParentID = ParentID;
            model.AreaState = AreaState;
            model.AreaStateAB = AreaStateAB;
            model.AreaCity = AreaCity;
            model.AreaCode = AreaCode;
            model.AreaSpellCN = AreaSpellCN;
            model.zm_code = zm_code;
            model.AreaRecommend = AreaRecommend;

            VELTALIX.Shop.BLL.AreaCN bll = new VELTALIX.Shop.BLL.AreaCN();
            bll.Add(model);
            // Redirecting to add.aspx instead of the list gives a fresh empty form for entering
            // the next region.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
     }
}
