/*
 * Shows one product's detail page, picked by the numeric id in the "d" query string. Page_Load
 * checks the id and, on the first request only, runs PageLoad. PageLoad loads the product model
 * and fills the page's literals with its title, meta text, prices, stock, description and delivery
 * text. It also builds clickable option links from the product's parameter rows and calls
 * GetProductPic for up to four large and thumbnail images. An unknown id is sent on to the error
 * page.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls;

using VELTALIX.Shop.BLL;
using System.Security.Cryptography;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Model;
using Web.Shop.Data;
using System.Data.Sql;
using VELTALIX.Shop.Common;

namespace Web.Shop
{
    public partial class Productshow : System.Web.UI.Page
    {
        /// <summary>
        /// Prefix put in front of every image path that GetProductPic builds.
        /// </summary>
        public static string img_host = System.Configuration.ConfigurationManager.AppSettings["ImgHost"];


        /// <summary>
        /// Raw query-string id. Page_Load has already checked that it is numeric before PageLoad
        /// parses it.
        /// </summary>
        protected string m_ProID;

        protected string m_MetaDescription;
        protected string m_MetaTitle;
        protected string m_Metakeywords;
        private DataTable m_Dt;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric id stops the response here, so PageLoad never calls
            // int.Parse on bad input.
            m_ProID = Request.QueryString["d"];
            if (string.IsNullOrEmpty(m_ProID) || !PageValidate.IsNumber(m_ProID))
            {
                Response.Write("非法访问，操作被终止");
                Response.End();
                return;
            }
            // Postbacks skip rendering and rely on the controls restoring their own state.
            if (!IsPostBack)
            {
                PageLoad();
                Utils.SetShopCartCode();
            }
        }

        private void PageLoad()
        {
            VELTALIX.Shop.Model.Products proModel = new VELTALIX.Shop.Model.Products();
            VELTALIX.Shop.BLL.Products bll = new VELTALIX.Shop.BLL.Products();
            // The hidden field gets the id before FilterStr runs, so client script sees the value
            // exactly as it arrived.
            txtPro.Value = m_ProID;
            m_ProID = VELTALIX.Shop.Common.PageValidate.FilterStr(m_ProID);
            proModel = bll.GetModel(Int32.Parse(m_ProID));
            if (proModel != null)
            {
                m_MetaTitle = VELTALIX.Shop.Common.PageValidate.GetTrim(proModel.MetaTitle);
                m_MetaDescription = VELTALIX.Shop.Common.PageValidate.GetTrim(proModel.MetaDescription);
                m_Metakeywords = VELTALIX.Shop.Common.PageValidate.GetTrim(proModel.MetaKeywords);

                LiteralProductTitle.Text = VELTALIX.Shop.Common.PageValidate.GetTrim(proModel.Name);
                LiteralProductShowTitle.Text = LiteralProductTitle.Text;
                GetProductPic(LiteralProductLargePic, LiteralProductSmallPic);
                LiteralNo.Text = proModel.NO;
                LiteralMarkPrice.Text = VELTALIX.Shop.Common.PageValidate.GetTrim(proModel.MarketPrice.ToString());
                LiteralShopPrice.Text = VELTALIX.Shop.Common.PageValidate.GetTrim(proModel.ShopPrice.ToString());
                LiteralSellCount.Text = VELTALIX.Shop.Common.PageValidate.GetTrim(proModel.SaleNum.ToString());
                txtProPrice.Value = proModel.ShopPrice.ToString();
                LiteralProInfo.Text = proModel.Contents;

                // This is the model's stock. It is replaced below when the product has parameter
                // rows.
                LiteralStock.Text = proModel.Stock.ToString();

                StringBuilder sbParam = new StringBuilder();
                DataTable dtParam = new DataTable();
                dtParam = Web.Shop.Data.Products.GetProParam(int.Parse(m_ProID));
                int trc = dtParam.Rows.Count;
                if (trc > 0)
                {
                    // Products with option parameters take their stock from GetProStock instead of
                    // the model.
                    LiteralStock.Text = Web.Shop.Data.Products.GetProStock(int.Parse(m_ProID));
                
                    for (int j = 0; j < trc; j++)
                    {
                        // Column 1 holds the parameter name and column 2 its comma-separated
                        // values. For example, a row 0 with values "Red, Blue" gives two links
                        // with class "param0" and the text "Red" and "Blue". Each link calls
                        // DoSelect(this,0) when clicked.
                        sbParam.Append(dtParam.Rows[j][1].ToString() + "：");
                        string[] arrParam = dtParam.Rows[j][2].ToString().Split(',');
                        for (int i = 0; i < arrParam.Length; i++)
                        {
                            sbParam.Append("<a class=\"param"+j.ToString()+"\" href=\"javascript:void(0)\" onclick=\"DoSelect(this,"+j+")\">" + arrParam[i].ToString().Trim() + "</a>&nbsp;&nbsp;");
                        }
                        sbParam.Append("<br />");
                    }
                    LiteralParam.Text = sbParam.ToString();
                }
                LiteralDelivery.Text = Web.Shop.Data.Products.GetProDelivery(int.Parse(m_ProID));

            }
            else
            {
                // A null model means no product has this id.
                Server.Transfer("/errors.aspx");
            }

        }

        private void GetProductPic(Literal large, Literal small)
        {
            StringBuilder LargeBuilder = new StringBuilder();
            StringBuilder SmallBuilder = new StringBuilder();
            string strOnlyName = string.Empty;
            string strbigimg = string.Empty;

            // One row holds every picture path, joined by '|'. Convert.ToString turns a missing
            // row into an empty string.
            string strPics = Convert.ToString(DbHelperSQL.GetSingle("select pic_path from Product_Pic where pic_CommID=" + int.Parse(m_ProID)));

            // Split always returns at least one element, so imgcount is at least 1. An empty
            // string gives one empty segment, which the loop skips, so both literals end up empty.
            int imgcount = strPics.Split('|').Length;

            if (imgcount > 0)
            {
                // No more than the first four segments are rendered.
                if (imgcount > 4)
                {
                    imgcount = 4;
                }
                for (int i = 0; i < imgcount; i++)
                {
                    if (strPics.Split('|')[i].ToString() != "")
                    {
                        // Drops the first character of each path. For example, "/a.jpg|/b.jpg|"
                        // gives "a.jpg" and "b.jpg", and the empty third segment is skipped.
                        strOnlyName = strPics.Split('|')[i].ToString().Remove(0, 1);

                        strbigimg = img_host+ SetMicroImages.SetImages(400, 400, strOnlyName, "Large");

                        if (string.IsNullOrEmpty(strbigimg)) strbigimg = "/images/pNull.jpg";

                        LargeBuilder.Append("<div class=\"contentdiv\">");
                        LargeBuilder.Append("<div class=\"dPic jqzoom\">");
                        LargeBuilder.Append("<img src=\"" + strbigimg + "\" width=\"400px\"  height=\"400px\" ");
                        // jqimg points at the unresized file, which the zoom markup uses. The src
                        // above uses the 400x400 "Large" version.
                        LargeBuilder.Append("jqimg=\"" + img_host + strOnlyName + "\" /></div>");
                        LargeBuilder.Append("</div>");

                        // Same segment resized to 75x75 with the "small" variant for the thumbnail
                        // strip.
                        strbigimg = img_host+SetMicroImages.SetImages(75, 75, strPics.Split('|')[i].ToString().Remove(0, 1), "small");

                        if (string.IsNullOrEmpty(strbigimg)) strbigimg = "/images/pNull.jpg";

                        SmallBuilder.Append("<i class=\"toc\">");
                        SmallBuilder.Append("<img src=\"" + strbigimg + "\" width=\"75px\"  height=\"75px\">");
                        SmallBuilder.Append("</i>");
                    }

                }
            }

            large.Text = LargeBuilder.ToString();
            small.Text = SmallBuilder.ToString();
        }
    }
}
