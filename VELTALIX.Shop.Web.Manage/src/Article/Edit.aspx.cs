/*
 * Creates or edits an article of one of three types, chosen by the Type query value. Every request
 * re-reads Type and the optional id, checks browse permission for that type and loads the stored
 * article into Ent_Arc. Because of that reload, the save handler sees an ID above zero for an edit
 * and a fresh model for a new article. Save validates the input, checks the add or modify
 * permission for the type, and writes through the business layer.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.Article
{
    public partial class Edit : ManagePage 
    {
        /// <summary>
        /// The initialisers run on every request because the page object is created anew each time;
        /// Ent_Arc stays an empty model with ID 0 unless an id is given.
        /// </summary>
        BLL.Article Arc = new VELTALIX.Shop.BLL.Article();
        Model.Article Ent_Arc = new VELTALIX.Shop.Model.Article();
        BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();
        Model.Admin Ent_admin = new VELTALIX.Shop.Model.Admin();

        /// <summary>
        /// Stays 0 when Type is absent, and the save handler then rejects it as outside 1 to 3.
        /// </summary>
        private int TypeID = 0;
        private int NewsId = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                
                if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
                {
                    TypeID = int.Parse(Request.QueryString["Type"]);
                    if (TypeID == 1)
                        CheckPower("公告管理", "浏览");
                    if (TypeID == 2)
                        CheckPower("新闻动态", "浏览");
                    if (TypeID == 3)
                        CheckPower("静态内容", "浏览");
                }
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    // Requires AdminId in session; a missing value makes ToString throw, which
                    // lands in the catch below.
                    Ent_admin = admin.GetModel(int.Parse(Session["AdminId"].ToString()));
                    // QueryString lookups ignore case, so checking "id" and reading "Id" see the
                    // same value.
                    NewsId = int.Parse(Request.QueryString["Id"]);
                    Ent_Arc = Arc.GetModel(NewsId);
                }
                // These are set on every request, postbacks included; for an existing article
                // BindNews overwrites both on the first load.
                txtCreatTime.Text = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
                txtUpdateTime.Text = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
                if (!IsPostBack)
                {
                    BindNews();
                }
            }
            catch (System.Exception ex)
            {
                // Any parse, session or permission failure sends the user back to the admin main
                // page.
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        private void BindNews()
        {
        
            // A new article keeps blank fields and the current times set in Page_Load.
            if (Ent_Arc.ID > 0)
            {
                
                txTitle.Text = Ent_Arc.Title;
                Textarea1.Value = Ent_Arc.Contents;
                txtCreateUser.Text = Ent_Arc.CreateBy;
                txtUpdateUser.Text = Ent_Arc.UpdateBy;
                txtCreatTime.Text = Ent_Arc.CreateTIme.ToString();
                txtUpdateTime.Text = Ent_Arc.UpdateTime.ToString();
                txtSortNum.Text = Ent_Arc.SortNum.ToString();
                CbkIsHot.Checked = Ent_Arc.IsHot ;
                CbkIsVisble.Checked = Ent_Arc.IsShow;
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string title = txTitle.Text.Trim();
            string contents = Textarea1.Value.Trim();
            string creatTim = txtCreatTime.Text.Trim();
            string UpdateTime = txtUpdateTime.Text.Trim();
            string sortNum = txtSortNum.Text.Trim();
            string aName = Session["AdminName"].ToString();
            bool IsHot = CbkIsHot.Checked;
            bool IsVisble = CbkIsVisble.Checked;
            // Because of Trim, a title or content made only of whitespace counts as empty.
            if (title == "" || contents == "")
            {
                MessageBox.Show(this, "请正确填写信息！");
                return;
            }
            if (!PageValidate.IsNumber(sortNum))
            {
                MessageBox.Show(this, "排序数值只能为数字！");
                return;
            }
           
            Ent_Arc.Title = title;
            Ent_Arc.Contents = contents;
            // Creation time is stamped only for new articles; an edit keeps the stored value.
            if (Ent_Arc.ID == 0)
            {
                Ent_Arc.CreateTIme = DateTime.Now;
            }
            Ent_Arc.UpdateTime = DateTime.Now;
            Ent_Arc.IsHot = IsHot;
            Ent_Arc.IsShow = IsVisble;
            Ent_Arc.TypeID = TypeID;
            Ent_Arc.SortNum = int.Parse(sortNum);
            Ent_Arc.UpdateBy= aName;
            bool bl = false;
            try
            {
                // Thrown inside the try, so the catch shows the message and redirects to the list.
                if (TypeID < 1 || TypeID > 3)
                {
                    throw new Exception("非法进入");
                }
                if (Ent_Arc.ID > 0)
                {
                    if (TypeID == 1)
                    {
                        CheckPower("公告管理", "修改");
                    }
                    if (TypeID == 2)
                    {
                        CheckPower("新闻动态", "修改");
                    }
                    if (TypeID == 3)
                    {
                        CheckPower("静态内容", "修改");
                    }
                    bl = Arc.Update(Ent_Arc);
                }
                else
                {
                    if (TypeID == 1)
                    {
                        CheckPower("公告管理", "添加");
                    }
                    if (TypeID == 2)
                    {
                        CheckPower("新闻动态", "添加");
                    }
                    if (TypeID == 3)
                    {
                        CheckPower("静态内容", "添加");
                    }
                    // The creator is recorded only on insert, while UpdateBy is set on both paths.
                    Ent_Arc.CreateBy = aName;
                    // Add returns a number; zero counts as failure and any other value as success.
                    bl = Arc.Add(Ent_Arc)==0?false:true;
                    
                }
                if (bl)
                {
                     MessageBox.ShowAndRedirect(this, "保存成功！", "List.aspx?Type=" +TypeID);
                    
                }
                else
                {
                    MessageBox.Show(this, "保存失败！");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx?Type=" + TypeID);
            }
        }
    }
}
