/*
 * Shows one article. Page_Load takes the query value t as the article ID, falling back to 8, and
 * on first load PageLoad fetches that article through the Article business object and writes its
 * title and contents into two literals.
 */
using System;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Model;

namespace Web.Shop
{   
    public partial class News : System.Web.UI.Page
    {
        protected string m_aID;

        protected void Page_Load(object sender, EventArgs e)
        {
            m_aID = Request.QueryString["t"];

            // A missing t or one that fails PageValidate.IsNumber is replaced by 8, so int.Parse
            // in PageLoad only receives a value that passed that check or the fixed default.
            if (string.IsNullOrEmpty(m_aID) || !PageValidate.IsNumber(m_aID))
            {
                m_aID = "8";
            }

            if (!IsPostBack)
            {
                PageLoad();
                VELTALIX.Shop.Common.Utils.SetShopCartCode();
            }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        private void PageLoad()
        {
            VELTALIX.Shop.Model.Article article=new VELTALIX.Shop.Model.Article();
            VELTALIX.Shop.BLL.Article aBll = new VELTALIX.Shop.BLL.Article();
            // The Article created on the line above is replaced by whatever GetModel returns for
            // this ID.
            article = aBll.GetModel(int.Parse(m_aID));
            LiteralTitle.Text = article.Title;
            LiteralArticle.Text = article.Contents;
         }

    }
}
