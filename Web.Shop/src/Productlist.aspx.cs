/*
 * Category and search listing. Page_Load copies the mcid, scid, tcid, t and b query values into
 * fields on every request. The first GET builds brand and category link HTML and the first page of
 * products. GetFirLevelProList turns those fields into a SQL where clause, orders by SaleNum
 * descending and binds one pager page. A page change calls it again, so the filters always come
 * from the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Configuration;
using System.Web.UI.WebControls;
using VELTALIX.Shop.DBUtility;
using Wuqi.Webdiyer;
using VELTALIX.Shop.Common;
using Web.Shop.Data;

namespace Web.Shop
{
    public partial class Productlist : System.Web.UI.Page
    {
        public Products ps = new Products();
        /// <summary>
        /// Static, so ImgHost is read once for the type and shared by all requests.
        /// </summary>
        public static string img_host = System.Configuration.ConfigurationManager.AppSettings["ImgHost"];
        protected string m_ProSCID;
        protected string m_ProTCID;        
        protected string m_Key;
        protected string m_Brand;
        protected string m_ProB_C;
        protected string m_ProMCID;
        private string m_Where;
        private const string vsKey = "a";
        protected void Page_Load(object sender, EventArgs e)
        {
            m_ProMCID = Request.QueryString["mcid"];
            m_ProSCID = Request.QueryString["scid"];
            m_ProTCID = Request.QueryString["tcid"];
            m_Key = Request.QueryString["t"];
            m_Brand = Request.QueryString["b"];
            if (!IsPostBack)
            {
                //初始化店铺购物车列表
                VELTALIX.Shop.Common.Utils.SetShopCartCode();
                PageInit();
            }
            
        }
        /// <summary>
        /// 页面初始化...
        /// </summary>
        private void PageInit()
        {
            // The brand list is built only when no mcid was given; otherwise LiteralBrandList is
            // left unset here.
            if (m_ProMCID == null)
            {
                //生成品牌列表....
                LiteralBrandList.Text = GetBrandList();
            }
            //生成分类列表....
            LiteralTypeList.Text = GetProType();
            //显示主打产品列表（根据访问路径的参数不同而显示相应的产品...）
            GetFirLevelProList();
             

        }
        /// <summary>
        ///根据参数...生成品牌列表...
        /// </summary>
        /// <returns></returns>
        private string GetBrandList()
        {
            // Without b the helper gets "0". scid wins over tcid and is passed with level 2, tcid
            // with level 3; with neither, a fixed no-brand message is returned.
            string sm = "0";
            if (m_Brand != null)
            {
                sm = m_Brand;
            }

            if (m_ProSCID != null)
            {               
               return Products.GetSearchStr_Brand(m_ProSCID, 2, sm);
            }
            else if (m_ProTCID != null)
            {
               return Products.GetSearchStr_Brand(m_ProTCID, 3, sm);
            }
            else return "<span>品牌-该产品暂无品牌</span>";
        }
        /// <summary>
        /// 根据参数....生成产品分类列表...
        /// </summary>
        /// <returns></returns>
        private string GetProType()
        {
            string sm = "0";
            if (m_Brand != null)
            {
                sm = m_Brand;
            }

            if (m_ProSCID != null)
            {               
               return Products.GetSearchStr_Type(m_ProSCID, 2, sm);
            }
            else if (m_ProTCID != null)
            {               
               return Products.GetSearchStr_Type(m_ProTCID, 3, sm);
            }
            else if (m_ProMCID != null)
            {
             // mcid may hold several comma-separated ids; the level-2 category HTML of each is
             // concatenated, so "4,7" yields the links for 4 followed by those for 7.
             string[] ss =   m_ProMCID.Split(',');
             if (ss.Length > 0)
             {
                 string mc = string.Empty;
                 for (int i = 0; i < ss.Length; i++)
                 {
                     mc = mc + Products.GetSearchStr_Type(ss[i], 2, sm);
                 }
                 return mc;
             }
             else return "<span>分类-暂无其他类别</span>";
            }
            else return "<span>分类-暂无其他类别</span>";
        }

        /// <summary>
        /// 根据参数....生成一级产品列表...
        /// </summary>
        private void GetFirLevelProList()
        {
            VELTALIX.Shop.BLL.Products pbll = new VELTALIX.Shop.BLL.Products();
            //初始条件....
            string _swhere = "";

            if (m_ProSCID != null)
            {
                // Each filter ends in "and" so the closing "1=1" completes the clause. scid, tcid
                // and mcid assign rather than append, so a later one replaces everything built
                // before it; mcid also drops the keyword and brand parts.
                _swhere = string.Format("cid in(select id from  productclass where fatherid in({0}))", int.Parse(m_ProSCID)) + "  and";
            }
            if (m_ProTCID != null)
            {
                _swhere = string.Format("cid={0}", int.Parse(m_ProTCID)) + "  and";
            }
            if (m_Key != null)
            {
                // t is DES-decrypted and its single quotes doubled for the LIKE literal; the words
                // may appear anywhere in Name.
                _swhere += " [Name] like '%" + DESEncrypt.Decrypt(m_Key).Replace("'", "''") + "%'" + "  and";
            }
            // An empty b is skipped like a missing one; a non-numeric b makes int.Parse throw.
            if (!(m_Brand == null) & m_Brand != "")
            {
                _swhere += " BrandID=" + int.Parse(m_Brand) + " and";
            }
            if (m_ProMCID != null)
            {
                // Each id is parsed as an integer and re-joined, so only numbers reach the IN
                // list; "4,x" throws FormatException.
                string safeMcids = string.Join(",", Array.ConvertAll(m_ProMCID.Split(','), id => int.Parse(id).ToString()));
                _swhere = string.Format("cid in(select id from  productclass where fatherid in({0}))", safeMcids) + "  and";
            }
          
               
            // With scid=5, b=3 and no t the clause reads "cid in(select id from  productclass
            // where fatherid in(5))  and BrandID=3 and 1=1".
            _swhere += " 1=1";
         
            this.ViewState[vsKey] = _swhere;
            string orderBy = "SaleNum desc";
            // 1-based inclusive range: page 2 with a page size of 20 fetches records 21 to 40.
            int recordStart = (Pager.CurrentPageIndex - 1) * Pager.PageSize + 1;
            int recordEnd = Pager.CurrentPageIndex * Pager.PageSize;

            Pager.RecordCount = pbll.GetRecordCount(_swhere);
            rptProList.DataSource = pbll.GetListByPage(_swhere,orderBy,recordStart,recordEnd);

            rptProList.DataBind();

            if (rptProList.Items.Count == 0)
            {
                LiteralTips.Text = "对不起，暂时没有数据！";
            }
        }
        /// <summary>
        /// 换页事件...
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {

            // Page_Load has refilled the filter fields for this request, so the new page uses the
            // same filters as the first.
            GetFirLevelProList();
        }



    }
}
