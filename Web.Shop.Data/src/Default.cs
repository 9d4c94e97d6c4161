/*
 * Builds the HTML fragments of the shop home page: category menus, product tiles, sub-category
 * link bars, a notice list and an advertisement template. Each public method runs one SQL query
 * through DbHelperSQL, walks the rows of the first returned table, appends markup to a
 * StringBuilder and returns its string. Some methods declare locals that hide the [ThreadStatic]
 * fields of the same name. Others write straight into m_Shtml, m_Dt, m_Sqlparams, m_Path and
 * m_NavUrl, so those fields keep whatever the last such call on the same thread left there.
 * m_FileExt and img_host are read once from appSettings and shared by every thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;
using System.Configuration;

namespace Web.Shop.Data
{
    /// <summary>
    /// 2010-9-26
    /// 网站首页
    /// </summary>
    public class Default
    {
        /// <summary>
        /// sql查询语句
        /// </summary>
        [ThreadStatic]
        public static string m_Sqlparams;
        /// <summary>
        /// 动态Html
        /// </summary>
        [ThreadStatic]
        public static StringBuilder m_Shtml;
        /// <summary>
        /// 表数据
        /// </summary>
        [ThreadStatic]
        public static DataTable m_Dt;
        /// <summary>
        /// 图片路径
        /// </summary>
        [ThreadStatic]
        public static string m_Path;
        /// <summary>
        /// 链接地址
        /// </summary>
        [ThreadStatic]
        public static string m_NavUrl;
        /// <summary>
        /// 后缀名
        /// </summary>
        public static string m_FileExt = ConfigurationManager.AppSettings["FileExtension"];
        /// <summary>
        /// 主机地址
        /// </summary>
        public static string img_host = ConfigurationManager.AppSettings["ImgHost"];
        /// <summary>
        /// 首页分类
        /// </summary>
        /// <returns></returns>
        public static string GetIndexProType()
        {
            // These locals hide the thread-static m_Shtml and m_Dt, so this method leaves those
            // fields alone. m_NavUrl below is not redeclared, so it does write the field.
            StringBuilder m_Shtml = new StringBuilder();
            DataTable m_Dt = new DataTable();
            string sqlParams = "select C_ID,C_CName,C_Code,C_EName,C_Status,C_Order from Product_Class where C_Status=0 order by C_Order desc";
            m_Dt = DbHelperSQL.Query(sqlParams).Tables[0];
            // DataTable.Select filters in memory: only rows whose C_Code is exactly two characters
            // long become menu entries, and rows with longer codes are skipped.
            DataRow[] drs = m_Dt.Select("len(C_Code)=2");

            for (int i = 0; i < drs.Length; i++)
            {
                // Example: with C_Code "01" and m_FileExt "html" this gives
                // "/products/01/0/0/0/0/0/0/0/1.html". Only the code and the extension vary, and
                // the other segments are fixed.
                m_NavUrl = "/products/" + drs[i]["C_Code"] + "/0/0/0/0/0/0/0/1." + m_FileExt;
                m_Shtml.Append("<dl><dt><b>");
                m_Shtml.Append("<a href=\"" + m_NavUrl + "\" target=\"_blank\">" + drs[i]["C_CName"] + "</a>");
                m_Shtml.Append("</b></dt>");
                m_Shtml.Append("</dl>");
            }
            m_Dt.Dispose();
            return m_Shtml.ToString();
        }
        /// <summary>
        /// 首页分类
        /// </summary>
        /// <returns></returns>
        public static string GetProType()
        {
            StringBuilder ProTypeStr = new StringBuilder();
            StringBuilder ChileCateListStr = new StringBuilder();
            StringBuilder m_Shtml = new StringBuilder();
            DataTable m_Dt = new DataTable();
            // The SQL already limits rows to recommended classes with fatherid=0.
            string sqlParams = "select ID,fatherid,[name],parentpath from ProductClass where isrecommend=1 and fatherid=0";
                m_Dt = DbHelperSQL.Query(sqlParams).Tables[0];
                /*顶级商品分类*/
                DataRow[] drs = m_Dt.Select("len(parentpath)=1");
                // drs holds only the fetched rows whose parentpath is a single character, which is
                // a second filter on top of the SQL one.
                for (int i = 0; i < drs.Length; i++)
                {
                    ProTypeStr.Append("<div class=\"h2_cat\" onmouseover=\"this.className='h2_cat active_cat'\" onmouseout=\"this.className='h2_cat'\">");
                    // The hover handler passes the category ID to the page's GetAjaxProductCat
                    // script. The div with id "ProDiv"+ID, built just below, is left empty by this
                    // method and gives each category its own target element.
                    ProTypeStr.Append("<h3><a href=\"javascript:\"  onmouseover=\"GetAjaxProductCat(" + drs[i]["ID"] + ")\">" + drs[i]["name"] + "</a></h3>");
                    ProTypeStr.Append("<div class=\"h3_cat\">");
                    ProTypeStr.Append("<div class=\"shadow\">");
                    ProTypeStr.Append("<div class=\"shadow_border\" id=\"ProDiv" + drs[i]["ID"] + "\">");
                    ProTypeStr.Append("</div>");
                    ProTypeStr.Append("</div>");
                    ProTypeStr.Append("</div>");
                    ProTypeStr.Append("</div>");
                }
                m_Dt.Dispose();
                return ProTypeStr.ToString();
        }





        /// <summary>
        /// 热销商品
        /// </summary>
        /// <param name="code"></param>
        public static string GetIndexPro(string code)
        {
            StringBuilder m_Shtml = new StringBuilder();
            DataTable m_Dt = new DataTable();
            // code is a comma-separated list of category IDs, e.g. " 3, 07".
            string[] codes = code.Split(',');
            // Each entry is trimmed, parsed and written back in canonical form, so " 3, 07"
            // becomes "3,7" in the IN list. An empty or non-numeric entry, such as one left by a
            // trailing comma, throws FormatException before any query runs.
            for (int n = 0; n < codes.Length; n++)
                codes[n] = int.Parse(codes[n].Trim()).ToString();
            // Takes the ten newest products whose State has '1' at position 11 (SQL SUBSTRING is
            // 1-based). A product matches only if its class is a direct child of one of the given
            // IDs; products filed under a given ID itself do not match.
            m_Sqlparams = string.Format("select top 10 ID,MarketPrice,ShopPrice,[Name],KeyWord,Thumbnail from Products where Substring(State,11,1)=1 and cid in(select id from productclass where fatherid in({0})) order by CreateTime desc", string.Join(",", codes));
            m_Dt = DbHelperSQL.Query(m_Sqlparams).Tables[0];
            int count = m_Dt.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                m_NavUrl = "/Productshow.aspx?d=" + m_Dt.Rows[i]["ID"];
                m_Path = new Products().GetCms_DocsPath(m_Dt.Rows[i]["ID"].ToString());
                // A null or empty picture list falls back to the placeholder image.
                if (string.IsNullOrEmpty(m_Path))
                {
                    m_Path = "/images/pNull.jpg";
                }
                else
                {
                    // GetCms_DocsPath gives a '|'-separated list. Its first entry loses its first
                    // character and goes to SetMicroImages for a 140×140 variant. Example:
                    // "/a.jpg|/b.jpg" passes "a.jpg", and img_host is prefixed to the result.
                    m_Path = img_host + SetMicroImages.SetImages(140, 140, m_Path.Split('|')[0].Remove(0, 1), "l");
                }

                // Only the last tile (i == count-1) gets the extra index_item_end class. With a
                // single row, that row is the last tile.
                if (i == (count-1))
                    m_Shtml.Append("<div class=\"index_item_box index_item_end\">");
                else
                m_Shtml.Append("<div class=\"index_item_box\">");
                m_Shtml.Append("<div class=\"item_pic\"><a href=\"" + m_NavUrl + "\" target=\"_blank\">");
                m_Shtml.Append("<img src=\"" + m_Path + "\" width=\"140\" height=\"140\" /></a></div>");
                m_Shtml.Append("<div class=\"item_price\">");
                m_Shtml.Append("<i>￥" + m_Dt.Rows[i]["MarketPrice"] + "</i>&nbsp;<b>￥" + m_Dt.Rows[i]["ShopPrice"] + "</b></span></div>");
                m_Shtml.Append("<div class=\"item_name\">");
                m_Shtml.Append("<a href=\"" + m_NavUrl + "\" target=\"_blank\" title=\"" + m_Dt.Rows[i]["Name"] + "\">");
                // The visible name is shortened by PageValidate.CutString to 18. The full name
                // stays in the title attribute above.
                m_Shtml.Append(PageValidate.CutString(m_Dt.Rows[i]["Name"].ToString(), 18) + "</a></div>");
                m_Shtml.Append("</div>");
            }
            m_Dt.Dispose();
            return m_Shtml.ToString();
        }

        #region 首页特定分类商品

        /// <summary>
        /// 特定分类的商品
        /// </summary>
        /// <param name="code"></param>
        public static string GetFType(string code)
        {
            // Unlike the methods above, this writes the thread-static m_Shtml and m_Dt fields
            // rather than locals.
            m_Shtml = new StringBuilder();
            m_Dt = new DataTable();
            // int.Parse throws FormatException for a non-integer code before any query. The raw
            // string, not the parsed number, is what GetFImage compares.
            string sqlParams = string.Format("select ID,fatherid,[name],parentpath from ProductClass where isrecommend=1 and  fatherid={0}  order by sort desc", int.Parse(code));
            m_Dt = DbHelperSQL.Query(sqlParams).Tables[0];
            string SID = string.Empty;
            try
            {
                // Only the exact strings "1" to "6" map to a banner. Any other code, including "
                // 1" or "01" which still parse for the query, yields an empty src.
                m_Shtml.Append("<img src=\"" + GetFImage(code) + "\"/>");
                m_Shtml.Append("<span class=\"fr\">");
                for (int i = 0; i < m_Dt.Rows.Count; i++)
                {
                    m_NavUrl = "/Productlist.aspx?scid=" + m_Dt.Rows[i]["ID"];
                    m_Shtml.Append("<a href=\"" + m_NavUrl + "\" target=\"_blank\">");
                    m_Shtml.Append(m_Dt.Rows[i]["name"] + "</a>");
                    // SID collects ",ID" for each child class. Rows 12 and 15 give ",12,15".
                    SID = SID + "," + m_Dt.Rows[i]["ID"];
                }
                // Remove(0,1) strips the leading comma, giving "12,15". With no child rows SID is
                // empty and Remove throws ArgumentOutOfRangeException, which lands in the catch
                // below. This link has no leading slash, unlike the per-class links.
                m_NavUrl = "Productlist.aspx?mcid=" + SID.Remove(0, 1);
                m_Shtml.Append("<a target=\"_blank\" href=\"" + m_NavUrl + "\" class=\"more\">");
                m_Shtml.Append("&gt;&gt;&nbsp;更多商品</a>");
                m_Shtml.Append("</span>");
            }
            catch
            {
                // Setting Length to 0 throws away the image and links already appended, so the
                // caller gets only the failure message.
                m_Shtml.Length = 0;
                m_Shtml.Append("获取数据失败，请稍后再试试");
            }
            m_Dt.Dispose();
            return m_Shtml.ToString();
        }
        /// <summary>
        /// 大标题左侧图片
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private static string GetFImage(string code)
        {
            string sPath = string.Empty;
            // Exact, case-sensitive string match on the code, and the default gives an empty path.
            switch (code)
            {
                case "1":
                    sPath = "/images/index_sj.gif";
                    break;
                case "2":
                    sPath = "/images/index_jd.gif";
                    break;
                case "3":
                    sPath = "/images/index_yf.gif";
                    break;
                case "4":
                    sPath = "/images/index_food.gif";
                    break;
                case "5":
                    sPath = "/images/index_bag.gif";
                    break;
                case "6":
                    sPath = "/images/index_baby.gif";
                    break;
                default:
                    sPath = "";
                    break;
            }
            return sPath;
        }

        #endregion

        #region 首热销商品 四个图片


        /// <summary>
        /// 热销商品
        /// </summary>
        public static string GetIndexHot()
        {
            m_Shtml = new StringBuilder();
            // Picks the five products with '1' at position 3 of State, ordered by saleNum, highest
            // first.
            m_Sqlparams = "select top 5 ID,Name,KeyWord,Thumbnail,";
            m_Sqlparams += "MarketPrice,ShopPrice ";
            m_Sqlparams += "from Products where Substring(State,3,1)=1 order  by  saleNum desc ";
            m_Dt = new DataTable();
            m_Dt = DbHelperSQL.Query(m_Sqlparams).Tables[0];
            // i is fixed at the row count when the loop starts, and j is the row index.
            for (int i = m_Dt.Rows.Count, j = 0; j < i; j++)
            {
                m_Path = new Products().GetCms_DocsPath(m_Dt.Rows[j]["ID"].ToString());
                // Same picture fallback and first-entry trimming as GetIndexPro, but
                // SetMicroImages is asked for a 150×150 variant.
                if (string.IsNullOrEmpty(m_Path))
                {
                    m_Path = "/images/pNull.jpg";
                }
                else
                {
                    m_Path = img_host + SetMicroImages.SetImages(150, 150, m_Path.Split('|')[0].Remove(0, 1), "l");
                }
                m_NavUrl = "/Productshow.aspx?d=" + m_Dt.Rows[j]["ID"];

                m_Shtml.Append("<div class=\"index_item_box\"><div class=\"item_pic\">");
                m_Shtml.Append("<a href=\"" + m_NavUrl + "\" target=\"_blank\" >");
                m_Shtml.Append("<img src=\"" + m_Path + "\"width=\"140\" height=\"140\" /></a></div>");
                // Only ShopPrice is shown here. MarketPrice is fetched but not printed.
                m_Shtml.Append("<div class=\"item_price\"><b>热销价：￥" + m_Dt.Rows[j]["ShopPrice"] + "</b>");
                m_Shtml.Append("</div>");
                m_Shtml.Append("<div class=\"item_name\">");
                m_Shtml.Append("<a target=\"_blank\" href=\"" + m_NavUrl + "\">");
                m_Shtml.Append(PageValidate.CutString(m_Dt.Rows[j]["Name"].ToString(), 18) + "</a></div></div>");
            }
            m_Dt.Dispose();
            return m_Shtml.ToString();
        }


        #endregion

        #region 首页公告

        /// <summary>
        /// 首页公告信息
        /// </summary>
        /// <param name="code"></param>
        public static string GetIndexCms(string code)
        {
            m_Shtml = new StringBuilder();
            m_Dt = new DataTable();
            m_Sqlparams = "select top 8 ID,Title from Article ";
            // code is embedded as a quoted literal with single quotes doubled. A null code becomes
            // empty and matches TypeID=''.
            m_Sqlparams += "where TypeID='" + (code ?? string.Empty).Replace("'", "''") + "' and  IsShow='true' order by ID desc ";
            m_Dt = DbHelperSQL.Query(m_Sqlparams).Tables[0];
            // At most eight rows arrive, highest ID first.
            for(int i = m_Dt.Rows.Count,j=0; j < i; j++)
	        {
                m_NavUrl = "/note/" + m_Dt.Rows[j]["ID"] + "." + m_FileExt;
                // Only the first item gets the currentx class.
                if (j == 0)
                {
                    m_Shtml.Append("<li class=\"currentx\">");
                }
                else
                {
                    m_Shtml.Append("<li>");
                }
                m_Shtml.Append("<a title=\"" + m_Dt.Rows[j]["Title"] + "\" href=\"" + m_NavUrl + "\" target=\"_blank\" >");
                // Titles are cut to 26 by CutString, and the full title stays in the title
                // attribute.
                m_Shtml.Append(PageValidate.CutString(m_Dt.Rows[j]["Title"].ToString(), 26) + "</a>");
                m_Shtml.Append("</li>");
            }
            m_Dt.Dispose();
            return m_Shtml.ToString();
        }

        #endregion

        /// <summary>
        /// 获得首页的第一屏的通告图“1”
        /// </summary>
        /// <returns></returns>
        public static string GetIndexPro_Adv(string typeNo)
        {
            // typeNo must parse as an int, or FormatException is thrown. When GetSingle yields
            // null the method returns an empty string instead of the template.
            object objValue = DbHelperSQL.GetSingle("select A_PathTemplate from SYS_Adv where a_type=1 and a_type_No=" + int.Parse(typeNo));
            if (objValue == null)
                return "";
            return objValue.ToString();
        }
    }
}
