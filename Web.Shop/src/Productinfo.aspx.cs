/*
 * Checks the product id passed in query value d on the first request and copies it into the hidden
 * txtPro field. A missing or non-numeric id hands the request to the error page. Postbacks skip
 * both the check and the cart code update.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using Web.Shop.UserControls;
using VELTALIX.Shop.BLL;

namespace Web.Shop
{
    public class Productinfo : System.Web.UI.Page
    {
        #region 成员
        /// <summary>
        /// 产品ID
        /// </summary>
        private string m_ProID;

        /// <summary>
        /// 产品名称
        /// </summary>
        private string m_ProTitle;

        #endregion

        #region 控件
        protected HtmlForm form1;
        protected HtmlInputHidden txtPro;
        protected HtmlInputHidden txtProPrice;
        protected HtmlInputHidden txtFreight;
        protected HtmlInputHidden txtCouponID;
        protected Web.Shop.UserControls.PageTop PageTop;
        protected Literal LiteralNav;
        protected Literal LiteralPic;
        protected Literal LiteralBrand;
        protected Literal LiteralTitle;
        protected Literal LiteralIntroInfo;
        protected Literal LiteralPara;
        protected Literal Literal1PriceInfo;
        protected Literal LiteralCount;
        protected Literal LiteralPingLun;
        protected Literal LiteralProInfo;
        protected Literal LiteralCriticCount;
        protected Literal LiteralTitleFoot;
        protected Literal LiteralBrandPic;
        protected Literal LiteralBrandInfo;
        protected Literal LiteralZhengShu;
        protected Literal LiteralTabBrandInfo;
        protected Literal LiteralTabBrand;
        protected Literal LiteralTabZS;
        protected Literal LiteralMoerBrand;
        protected Literal LiteralPrice;
        protected Literal LiteralActCms;
        protected Web.Shop.UserControls.PageFoot PageFoot;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageLoad();
                // Runs only after PageLoad returns. When PageLoad transfers to the error page,
                // Server.Transfer ends this page's execution, so this line is not reached.
                VELTALIX.Shop.Common.Utils.SetShopCartCode();
            }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        private void PageLoad()
        {
            // The raw query value is used only when it is non-empty.
            m_ProID = Request.QueryString["d"];
            if (!string.IsNullOrEmpty(m_ProID))
            {
                //防注入
                m_ProID = PageValidate.FilterStr(m_ProID);
                // The number check runs on the filtered value, and only that filtered value is
                // written to txtPro.
                if (PageValidate.IsNumber(m_ProID))
                {
                    txtPro.Value = m_ProID;
                }
                else
                {
                    Server.Transfer("/errors.aspx");
                    
                }
            }
            else
            {
                // A missing d gets the same error page as a non-numeric one.
                Server.Transfer("/errors.aspx");
                
            }
        }
    }
}
