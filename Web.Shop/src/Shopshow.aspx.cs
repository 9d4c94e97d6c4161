/*
 * Shows one merchant's profile. The s query value picks the Agent record, defaulting to 1. The
 * first GET fills the title, contact, phone, address and intro literals. It also builds the large
 * picture from the first entry of the record's pipe-separated ImageUrl.
 */
using System;
using System.Web.UI;
using System.Configuration;
using System.Text;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace Web.Shop
{
    public partial class Shopshow : System.Web.UI.Page
    {
        public static string img_host = System.Configuration.ConfigurationManager.AppSettings["ImgHost"];
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or empty s falls back to record 1; a non-numeric s makes int.Parse in
            // PageLoad throw.
            string sid = "1";
            if (!string.IsNullOrEmpty(Request.QueryString["s"]))
            {
                sid = Request.QueryString["s"];
            }

            if (!IsPostBack)
            {
                PageLoad(sid);
            }
        }

        private void PageLoad(string sid)
        {
            string s = string.Empty;
            string smallProImgUrl = string.Empty;
            StringBuilder otherImgsb = new StringBuilder();
            VELTALIX.Shop.BLL.Agent sp = new VELTALIX.Shop.BLL.Agent();

            VELTALIX.Shop.Model.Agent spmode = sp.GetModel(int.Parse(sid));

            LiteralShopTitle.Text = spmode.McName;
            LiteralShopShowTitle.Text = spmode.McName;
            LiteralShopIntrModel.Text = "联系人:" + spmode.UserName;
            LiteralShopParameterModel.Text = "联系电话:" + spmode.Mobile;
            LiteralShopAddress.Text = "地址:" + spmode.Address;
            LiteralProInfo.Text = spmode.intro;            
           
            // With no image path a local placeholder picture is shown instead of a host URL.
            if (spmode.ImageUrl == "" || spmode.ImageUrl == null)
            {
                smallProImgUrl = "/images/pNull.jpg";
                LiteralProductLargePic.Text = "<img src=\"" + smallProImgUrl + "\">";
            }
            else
            {
                string[] imageUrls = spmode.ImageUrl.Split('|');
                // The first character of each path is dropped before resizing, so "/a.jpg|/b.jpg"
                // gives "a.jpg" for the large picture. That picture is requested at 400 by 400
                // with the Large kind and prefixed with ImgHost.
                s = spmode.ImageUrl.Split('|')[0].ToString().Remove(0, 1);
                smallProImgUrl = img_host + SetMicroImages.SetImages(400, 400, s, "Large");
                LiteralProductLargePic.Text = "<img src=\"" + smallProImgUrl + "\">";

                if (imageUrls.Length > 0)
                {
                    for (int i = 0; i < imageUrls.Length; i++)
                    {
                        // Every segment, the first included, becomes an image tag built the same
                        // way and collected in otherImgsb.
                        smallProImgUrl = img_host + SetMicroImages.SetImages(400, 400, imageUrls[i].Remove(0, 1), "Large");
                        otherImgsb.Append("<img src=\"" + smallProImgUrl + "\">");
                    }
                }
            }
        }
    }
}
