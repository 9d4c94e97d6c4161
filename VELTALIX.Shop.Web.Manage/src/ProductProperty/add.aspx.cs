/*
 * Adds one product property from a form. After the add permission check, btnSave_Click requires
 * non-blank category, field and data value, and number-checked type, required flag and sort. It
 * then builds a model, passes it to the business layer's Add, and reopens the empty form.
 * btnCancle_Click returns to the list.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Web.Manage.ProductProperty
{
    public partial class Add : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Denial arrives as an exception, and its message is shown without saving.
                CheckPower("商品属性", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            // All checks run and their messages are gathered into one prompt. Only type, isrequire
            // and sort pass the number check before being parsed below.
            string strErr = "";
            if (this.txtcid.Text.Trim().Length == 0)
            {
                strErr += "所属商品分类不能为空！\\n";
            }
            if (this.txtfiled.Text.Trim().Length == 0)
            {
                strErr += "字段不能为空！\\n";
            }
            if (this.txtdatavalue.Text.Trim().Length == 0)
            {
                strErr += "数据值不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txttype.Text))
            {
                strErr += "类型(1下拉列表、2单选、3多格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtisrequire.Text))
            {
                strErr += "是否必填格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtsort.Text))
            {
                strErr += "排序格式错误！\\n";
            }
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // Text values are stored exactly as typed. Trim is used only by the blank checks
            // above.
            string cid = this.txtcid.Text;
            string filed = this.txtfiled.Text;
            string datavalue = this.txtdatavalue.Text;
            int type = int.Parse(this.txttype.Text);
            int isrequire = int.Parse(this.txtisrequire.Text);
            int sort = int.Parse(this.txtsort.Text);


            VELTALIX.Shop.Model.ProductProperty model = new VELTALIX.Shop.Model.ProductProperty();
            model.cid = cid;
            model.filed = filed;
            model.datavalue = datavalue;
            model.type = type;
            model.isrequire = isrequire;
            model.sort = sort;

            VELTALIX.Shop.BLL.ProductProperty bll = new VELTALIX.Shop.BLL.ProductProperty();
            bll.Add(model);
            // After saving, add.aspx is loaded again, giving an empty form for the next entry.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
        }

        /// <summary>
        /// Leaves for the list without a permission check or saving.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }

    }
}
