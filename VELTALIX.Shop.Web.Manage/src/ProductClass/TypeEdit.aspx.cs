/*
 * Add-or-edit form for a product type that keeps only its name. Page_Load checks browse
 * permission, loads mpc by the query id on each request, and fills the name on first load. Saving
 * requires a non-empty name, sets isrecommend to 1, then updates or adds depending on whether ID
 * is above zero. Exceptions show their message and redirect to TypeList.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ProductClass
{
    /// <summary>
    /// 增加商品类型
    /// </summary>
    public partial class TypeEdit : ManagePage
    {
        /// <summary>
        /// 商品类型业务类
        /// </summary>
        private VELTALIX.Shop.BLL.ProductClass pc = new VELTALIX.Shop.BLL.ProductClass();
        /// <summary>
        /// 商品类型实体类
        /// </summary>
        private VELTALIX.Shop.Model.ProductClass mpc = new VELTALIX.Shop.Model.ProductClass();
        /// <summary>
        /// 商品类型ID
        /// </summary>
        private int id = 0;

        /// <summary>
        /// 页加载事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品类型", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    //商品类型表中的ID
                    this.id = int.Parse(Request.QueryString["id"]);
                    // Reloading on postback lets btnSave_Click update the stored type instead of a
                    // new one.
                    this.mpc = this.pc.GetModel(this.id);
                }

                // Binding only on first load keeps the name the user typed on postback.
                if (!Page.IsPostBack)
                {
                    this.Bindpc();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.ShowAndRedirect(this, err.Message, "TypeList.aspx");
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void Bindpc()
        {
            // For a new type the name box stays empty.
            if (this.mpc.ID > 0)
            {
                this.txtName.Text = this.mpc.name;
            }
        }

        /// <summary>
        /// 保存按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string name = this.txtName.Text.Trim();
                //先进行非空判断
                if (name == "")
                {
                    MessageBox.Show(this, "请正确填写信息");
                    return;
                }
                else
                {
                    this.mpc.name = name;
                    // Every save, add or edit, sets isrecommend to 1, whatever the stored value
                    // was.
                    this.mpc.isrecommend = 1;
                }

                // An ID above zero means Page_Load found an existing type.
                if (this.mpc.ID > 0)
                {
                    // If CheckPower throws, the catch redirects to the type list without saving.
                    CheckPower("商品类型", "修改");

                    if (this.pc.Update(this.mpc) == true)
                    {
                        MessageBox.ShowAndRedirect(this, "修改成功！","TypeList.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "修改失败");
                    }
                }
                else
                {
                    CheckPower("商品类型", "添加");
                    // Add counts as success only when it returns a value above zero.
                    if (this.pc.Add(this.mpc)>0)
                    {
                        MessageBox.ShowAndRedirect(this, "添加成功！", "TypeList.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "添加失败");
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.ShowAndRedirect(this, err.Message, "TypeList.aspx");
            }
        }
    }
}
