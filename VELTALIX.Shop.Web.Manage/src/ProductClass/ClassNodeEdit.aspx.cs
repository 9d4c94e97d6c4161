/*
 * Edits an existing product class node, or adds a new one, under a class whose own parent is a
 * top-level class. Page_Load reads id and classid from the query string on every request and loads
 * the record when an id is given. Only on first load does it fill the parent list, preselect
 * classid and copy the record into the form. Save validates the form and copies it onto the loaded
 * model, building parentpath from the chosen parent. It then calls Update or Add depending on
 * whether that model has a positive ID, checking the matching permission just before.
 */
#region
using System;
using System.Linq;
using System.Web.UI.WebControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;
#endregion

namespace VELTALIX.Shop.Web.Manage.ProductClass
{
    public class ClassNodeEdit : ManagePage
    {
        protected DropDownList ddlClass;
        protected TextBox txtName;
        protected TextBox txtSortNum;
        protected RadioButtonList rblIsEnable;
        protected TextBox txtContent;
        protected Button btnSave;

        BLL.ProductClass pc = new BLL.ProductClass();
        /// <summary>
        /// Replaced by the stored record when an id is given; otherwise this new instance is what
        /// save fills and passes to Add.
        /// </summary>
        Model.ProductClass mpc = new Model.ProductClass();
        private int id = 0;
        private int ClassId = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品分类", "浏览");
                // Runs on postbacks too, so the save handler works on a freshly loaded copy of the
                // record.
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    id = int.Parse(Request.QueryString["id"]);
                    mpc =pc.GetModel(id);
                }
                if (!string.IsNullOrEmpty(Request.QueryString["classid"]))
                {
                    ClassId = int.Parse(Request.QueryString["classid"]);
                }
                // Filling the form only on first load keeps the user's edits on postback instead
                // of overwriting them with stored values.
                if (!IsPostBack)
                {
                    BindType();
                    // ClassId is 0 when classid is absent; assigning a value that no item has
                    // throws, and the catch below turns that into a message and a redirect.
                    ddlClass.SelectedValue = ClassId.ToString();
                    Bindpc();
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "ClassNodeList.aspx?id=" + ClassId);
            }

        }
        private void BindType()
        {
            // Lists classes whose father is a top-level class (fatherid 0), so the node being
            // saved sits one level below those.
            ddlClass.DataSource = pc.GetList("fatherid in (select id from dbo.ProductClass where fatherid=0)");
            ddlClass.DataTextField = "name";
            ddlClass.DataValueField = "id";
            ddlClass.DataBind();
        }
        private void Bindpc()
        {
            if (id > 0 && mpc.ID>0)
            {
                txtName.Text = mpc.name;
                txtContent.Text = mpc.description;
                txtSortNum.Text = mpc.sort.ToString();
                // The stored isrecommend value must match one of the radio list's item values.
                rblIsEnable.SelectedValue=mpc.isrecommend.ToString();
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            string content = txtContent.Text.Trim();
            string isenable = rblIsEnable.SelectedValue.Trim();
            string sortnumber = txtSortNum.Text.Trim();
            int classid = int.Parse(ddlClass.SelectedValue);           

            if (name == "" )
            {
                MessageBox.Show(this, "请正确填写信息");
                return;
            }
            // Only the sort number is format-checked; isenable is parsed below without a check, so
            // the radio items' values must be integers.
            if(!PageValidate.IsNumber(sortnumber))
            {
                MessageBox.Show(this, "排序数值只能为数字");
                return;
            }

            mpc.name = name;
            mpc.isrecommend = int.Parse(isenable);
            mpc.sort = int.Parse(sortnumber);
            mpc.fatherid = classid;
            // For example, with classid 12 and GetFatherID(12) returning 3, parentpath becomes
            // "0,3,12".
            mpc.parentpath = "0,"+pc.GetFatherID(classid)+","+classid;
            mpc.description = content;

            // The permission for the chosen action is checked only here, after the model is
            // filled, and this method has no handler around it.
            if (mpc.ID > 0)
            {
                CheckPower("商品分类", "修改");
                if (pc.Update(mpc))
                {
                    MessageBox.ShowAndRedirect(this, "修改成功！", "ClassNodeList.aspx?id=" + classid);
                }
                else
                {
                    MessageBox.Show(this, "修改失败");
                }
            }
            else
            {
                CheckPower("商品分类", "添加");
                if ((pc.Add(mpc)) > 0)
                {
                    MessageBox.ShowAndRedirect(this, "添加成功！", "ClassNodeList.aspx?id=" + classid);
                }
                else
                {
                    MessageBox.Show(this, "添加失败");
                }
            }
        }
    }
}
