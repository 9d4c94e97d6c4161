/*
 * Add-or-edit form for a product brand and the product classes it belongs to. Page_Load checks
 * browse permission and loads the brand named by the query id into mpb on each request. On first
 * load it binds the class checkboxes and then the brand fields, in that order, because Bindpb
 * ticks boxes that must already exist. Saving joins the checked class ids into a comma-wrapped
 * string, validates name and sort, copies the values onto mpb, then updates or adds by ID. Errors
 * redirect to the brand list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ProductBrand
{
    /// <summary>
    /// 增加商品品牌
    /// </summary>
    public partial class Edit : ManagePage
    {
        /// <summary>
        /// 商品类型业务类
        /// </summary>
        private VELTALIX.Shop.BLL.ProductClass pc = new VELTALIX.Shop.BLL.ProductClass();
        /// <summary>
        /// 商品品牌业务类
        /// </summary>
        private VELTALIX.Shop.BLL.ProductBrand pb = new VELTALIX.Shop.BLL.ProductBrand();
        /// <summary>
        /// 商品品牌实体类
        /// </summary>
        private VELTALIX.Shop.Model.ProductBrand mpb = new VELTALIX.Shop.Model.ProductBrand();
        /// <summary>
        /// 自定义ID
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
                CheckPower("商品品牌", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    //商品品牌表中的ID
                    this.id = int.Parse(Request.QueryString["id"]);
                    // Reloading on postback too means btnSave_Click writes onto the stored brand,
                    // keeping any fields this form does not show.
                    this.mpb = this.pb.GetModel(this.id);
                }

                if (!Page.IsPostBack)
                {
                    this.BindType();
                    this.Bindpb();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.ShowAndRedirect(this, err.Message, "List.aspx");
            }
        }

        /// <summary>
        /// 绑定商品类型
        /// </summary>
        private void BindType()
        {
            //绑定二级商品类型
            string where="fatherid in (select id from dbo.ProductClass where fatherid=0)";
            // Only classes whose parent has fatherid 0 are listed, which means the second level of
            // the class tree.
            cblType.DataSource = pc.GetList(where);
            cblType.DataTextField = "name";
            cblType.DataValueField = "id";
            cblType.DataBind();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void Bindpb()
        {
            // A brand with an ID of zero or below leaves the form empty for adding.
            if (this.mpb.ID > 0)
            {
                this.txtName.Text = this.mpb.name;
                this.txtImageUrl.Text = this.mpb.image;
                this.Textarea1.Value = this.mpb.description;
                this.txtSortNum.Text = this.mpb.sort.ToString();
                // A stored value such as ",3,7," splits into "", "3", "7" and "". The empty pieces
                // match no checkbox that carries an id.
                string[] cidlist = this.mpb.CID.Split(',');
                this.rblIsCommend.SelectedValue = this.mpb.isrecommend.ToString();
                // Every stored id ticks every checkbox whose value equals it exactly.
                for (int i = 0; i < cidlist.Length; i++)
                {
                    for (int j = 0; j < this.cblType.Items.Count; j++)
                    {
                        if (this.cblType.Items[j].Value.Equals(cidlist[i]))
                        {
                            this.cblType.Items[j].Selected = true;
                        }
                    }
                }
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
                string image = this.txtImageUrl.Text.Trim();
                string description = this.Textarea1.Value.Trim();
                string sort = this.txtSortNum.Text.Trim();
                // With no radio selected, int.Parse throws, and the catch below redirects to the
                // list.
                int isrecommend = int.Parse(this.rblIsCommend.SelectedValue);
                // The string starts and ends with a comma. For example, boxes 3 and 7 give
                // ",3,7,", and no boxes gives ",".
                string cid = ",";
                for (int i = 0; i < this.cblType.Items.Count; i++)
                {
                    if (this.cblType.Items[i].Selected)
                    {
                        cid = cid + (this.cblType.Items[i].Value + ",");
                    }
                }
                //先进行非空判断
                if (name == "" || sort == "")
                {
                    MessageBox.Show(this, "请正确填写信息");
                    return;
                }
                else if (Common.PageValidate.IsNumber(sort) == false)
                {
                    MessageBox.Show(this, "排序数值必须为数字");
                    return;
                }
                else
                {
                    this.mpb.name = name;
                    this.mpb.image = image;
                    this.mpb.description = description;
                    this.mpb.sort = int.Parse(sort);
                    this.mpb.CID = cid;
                    this.mpb.isrecommend = isrecommend;
                }

                // An ID above zero means Page_Load loaded an existing brand.
                if (this.mpb.ID > 0)
                {
                    // If CheckPower throws, the catch redirects to the list without updating.
                    CheckPower("商品品牌", "修改");
                    if (this.pb.Update(this.mpb) == true)
                    {
                        MessageBox.ShowAndRedirect(this, "修改成功！", "List.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "修改失败");
                    }
                }
                else
                {
                    CheckPower("商品品牌", "添加");
                    // Add counts as success only when it returns a value above zero.
                    if (pb.Add(this.mpb)>0)
                    {
                        MessageBox.ShowAndRedirect(this, "添加成功！", "List.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "添加失败");
                    }
                }

            }
            catch (Exception err)
            {
                MessageBox.ShowAndRedirect(this, err.Message, "List.aspx");
            }
        }
    }
}
