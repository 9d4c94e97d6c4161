/*
 * Shows one article in the title and body literals, chosen by the numeric query value t. If t is
 * missing or not a number, the page shows article 8 instead. The article is loaded and the cart
 * code is set only on the first request, not on postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;

namespace Web.Shop
{
    public class Help : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Web.Shop.UserControls.PageTop PageTop;
        protected Literal LiteralTitle;
        protected Literal LiteralArticle;
        protected Web.Shop.UserControls.PageFoot PageFoot;

        protected string m_aID;
        protected void Page_Load(object sender, EventArgs e)
        {
            m_aID = Request.QueryString["t"];
            if (string.IsNullOrEmpty(m_aID)
                || !PageValidate.IsNumber(m_aID))
            {
                // Both a missing t and a value such as ?t=abc end up here, so PageLoad parses "8"
                // instead of that input.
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
            VELTALIX.Shop.Model.Article model = new VELTALIX.Shop.Model.Article();
            VELTALIX.Shop.BLL.Article bll = new VELTALIX.Shop.BLL.Article();
            // Depends on Page_Load having already set m_aID to a value that passed the number
            // check. The article's Contents are placed into the literal as stored.
            model = bll.GetModel(int.Parse(m_aID));
            LiteralTitle.Text = model.Title;
            LiteralArticle.Text = model.Contents;
           

        }
    }
}
