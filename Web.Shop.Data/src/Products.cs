/*
 * Reads and writes shop product data through the static DbHelperSQL helper, and turns some results
 * into HTML fragments for the storefront. The list methods take a SQL tail built by the caller and
 * append it verbatim after the table name; SetSqlWhere builds one such condition from a category
 * code, a brand ID and an encrypted keyword. GetSearchStr_Brand and GetSearchStr_Type share one
 * level convention: at level 2 the class ID is the current category, and at level 3 its fatherid
 * is looked up and the work is done from the parent. The picture methods tie Product_Pic rows to a
 * product through Pic_CommID and to files on disk through Pic_Path.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.DBUtility;//Please add references
using VELTALIX.Shop.Common;
namespace Web.Shop.Data
{
	/// <summary>
	/// 商城产品
	/// </summary>
	public class Products
    {
        /// <summary>
        /// 获取产品列表
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        public DataTable Product_Info_List(string sqlWhere)
        {
            // sqlWhere is appended right after the table name and no keyword is added, so the
            // caller must include "where" itself. An empty string returns every product. Only the
            // first table of the result set is returned.
            return DbHelperSQL.Query("select * from Products " + sqlWhere).Tables[0];
        }
        /// <summary>
        /// 后台产品列表
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        public DataSet ProductList(string sqlWhere)
        {
            // Runs the same query as Product_Info_List but returns the whole DataSet, so the
            // caller chooses the table.
            return DbHelperSQL.Query("select * from Products " + sqlWhere);
        }
        /// <summary>
        /// 获取产品标题
        /// </summary>
        /// <param name="priID"></param>
        /// <returns></returns>
        public string GetProTitle(string priID)
        {
            // Convert.ToString turns a null or DBNull scalar into an empty string, so an unknown
            // ID yields "".
            return Convert.ToString(DbHelperSQL.GetSingle("select [Name] from Products where ID=@ID", new SqlParameter("@ID", priID)));
        }
        /// <summary>
        /// 获取栏目标题
        /// </summary>
        /// <param name="cID"></param>
        /// <returns></returns>
        public string GetProClassTitle(string cID)
        {
            // Reads the Name column of ProductClass, not Products, for the given class ID.
            return DbHelperSQL.GetSingle("select [Name] from ProductClass where ID=@ID", new SqlParameter("@ID", cID)).ToString();
        }
        /// <summary>
        /// 获取产品库存
        /// </summary>
        /// <param name="proID"></param>
        /// <returns></returns>
        public static string GetProStock(int proID)
        {
            // Stock is the total of nums across all ProductParam rows for the product; rows with
            // nums 3, 0 and 5 give "8". proID is an int, so only digits reach the SQL text.
            return DbHelperSQL.GetSingle("select sum(nums) from ProductParam where pid=" + proID).ToString();
        }
        /// <summary>
        /// 获取产品属性
        /// </summary>
        /// <param name="proID"></param>
        /// <returns></returns>
        public static DataTable GetProParam(int proID)
        {
            StringBuilder strSql = new StringBuilder();
            // The outer select yields one row per distinct parameter name that has at least one
            // row with Nums above zero for this product.
            strSql.Append("SELECT * FROM(SELECT DISTINCT pid, paramname FROM ProductParam where pid=" + proID + " and Nums>0)A OUTER APPLY(");
            strSql.Append("SELECT [ParamValue]= STUFF(REPLACE(REPLACE(");
            strSql.Append("(");
            // For each such name the inner select gathers every value of that name for the
            // product. It has no Nums filter, so values with zero stock are included too.
            strSql.Append("SELECT ParamValue FROM ProductParam N ");
            strSql.Append("WHERE paramname = A.paramname and pid=A.pid");
            // FOR XML AUTO with alias N renders each value as <N ParamValue="..."/>, and the
            // REPLACE calls below reshape that markup.
            strSql.Append(" FOR XML AUTO");
            // Each element opener becomes a comma, each closer is removed, and then STUFF deletes
            // the first character. For the values red and blue, <N ParamValue="red"/><N
            // ParamValue="blue"/> becomes ",red,blue" and then "red,blue".
            strSql.Append("), '<N ParamValue=\"', ','), '\"/>', ''), 1, 1, '')");
            strSql.Append(")N");
            // The result columns are pid, paramname and ParamValue, which holds the comma-joined
            // list of values.
            return DbHelperSQL.Query(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 获取配送方式
        /// </summary>
        /// <param name="proID"></param>
        /// <returns></returns>
        public static string GetProDelivery(int proID)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // Rows come back with the newest ID first, so the options appear in that order.
            dt = DbHelperSQL.Query("select province,price from ProductDelivery where PID=" + proID + " order by ID desc").Tables[0];
            // The select's onchange passes the chosen option's value, which is a delivery price,
            // to a client-side GetProDelivery function.
            strSql.Append("<select onchange=\"GetProDelivery(this.value);\" style=\"width:100px;\" id=\"DropDownProDelivery\" name=\"DropDownProDelivery\">");
            if (dt.Rows.Count == 0)
            {
                // With no delivery rows the list holds a single preselected option whose value is
                // 0.
                strSql.Append("<option selected=\"selected\" value=\"0\">货到付款</option>");
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows whose province equals this fixed name are marked selected; if more than one
                // row matches, each of them carries the attribute.
                if (dt.Rows[i]["province"].ToString() == "浙江")
                {
                    strSql.Append("<option selected=\"selected\" value=\"" + dt.Rows[i]["price"] + "\">" + dt.Rows[i]["province"] + "</option>");
                }
                else
                {
                    strSql.Append("<option value=\"" + dt.Rows[i]["price"] + "\">" + dt.Rows[i]["province"] + "</option>");
                }
            }
            strSql.Append("</select>");
            dt.Dispose();
            return strSql.ToString();
        }
        /// <summary>
        /// 获取产品品牌
        /// </summary>
        /// <param name="cid"> </param>
        /// <param name="bid"></param>
        /// <returns></returns>
        public static string GetSearchStr_Brand(string cid,int level, string bid)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // Levels 2 and 3 start their output with this label span; any other level returns the
            // fixed span further down instead.
            strSql.Append("<span>品牌</span>");
            string url;
            int rowscount, i;
            string strsql;
            string fid;
            if (level == 2)
            {
                // ProductBrand.cid holds a comma-wrapped list of class IDs, so the LIKE pattern
                // matches a whole entry. With cid "7", a row cid of ",3,7," matches but ",17,"
                // does not. Only recommended brands are listed, highest sort first.
                dt = DbHelperSQL.Query("select * from ProductBrand where isrecommend=1 and cid like '%,' + @cid + ',%'  order by sort desc", new SqlParameter("@cid", cid ?? "")).Tables[0];
                rowscount = dt.Rows.Count;
                for (i = 0; i < rowscount; i++)
                {
                    url = "/Productlist.aspx?scid=" + cid + "&b=" + dt.Rows[i]["ID"].ToString();
                    // string.Compare with no options is culture-sensitive and case-sensitive; a
                    // result of 0 marks the brand currently chosen through bid.
                    if (string.Compare(bid, dt.Rows[i]["ID"].ToString()) == 0)
                    {
                        // The selected brand keeps the same query values with b placed first, and
                        // it gets the select_s class and a trailing non-breaking space.
                        url = "/Productlist.aspx?b=" + dt.Rows[i]["ID"] + "&scid=" + cid;
                        strSql.Append("<a class=\"select_s\" href=\"" + url + "\">");
                        strSql.Append(dt.Rows[i]["name"].ToString());
                        strSql.Append("&nbsp;</a>");
                    }
                    else
                    {
                        strSql.Append("<a href=\"" + url + "\">");
                        strSql.Append(dt.Rows[i]["name"].ToString());
                        strSql.Append("</a>");
                    }
                }
                dt.Dispose();
                return strSql.ToString();
            }else if (level == 3)
            {
                strsql = "select fatherid from productclass where id=@id";
                // At level 3, cid is a third-level class, so brands are matched against its parent
                // (fatherid) rather than against cid itself.
                fid = DbHelperSQL.GetSingle(strsql, new SqlParameter("@id", cid)).ToString();
                dt = DbHelperSQL.Query("select * from ProductBrand where isrecommend=1 and cid like '%,' + @fid + ',%'  order by sort desc", new SqlParameter("@fid", fid ?? "")).Tables[0];
                rowscount = dt.Rows.Count;
                for (i = 0; i < rowscount; i++)
                {
                    // Level 3 links carry tcid instead of scid, so the list page keeps the
                    // third-level class.
                    url = "/Productlist.aspx?tcid=" + cid + "&b=" + dt.Rows[i]["ID"].ToString();
                    if (string.Compare(bid, dt.Rows[i]["ID"].ToString()) == 0)
                    {
                        url = "/Productlist.aspx?b=" + dt.Rows[i]["ID"] + "&tcid=" + cid;
                        strSql.Append("<a class=\"select_s\" href=\"" + url + "\">");
                        strSql.Append(dt.Rows[i]["name"].ToString());
                        strSql.Append("&nbsp;</a>");
                    }
                    else
                    {
                        strSql.Append("<a href=\"" + url + "\">");
                        strSql.Append(dt.Rows[i]["name"].ToString());
                        strSql.Append("</a>");
                    }
                }
                dt.Dispose();
                return strSql.ToString();
            }
            else
            {
                // Any level other than 2 or 3 returns this fixed no-brand label without querying.
                return "<span>品牌-该产品暂无品牌</span>";
            }
        }
        /// <summary>
        /// 获取品牌分类
        /// </summary>
        /// <param name="bid"></param>
        /// <returns></returns>
        public static string GetSearchStr_Type(string cid, int level, string bid)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string strWhere;
            if (level == 2)
            {
                // int.Parse throws FormatException for a non-numeric cid, so only an integer
                // reaches the SQL. The query lists the recommended direct children of cid.
                strWhere = string.Format("select ID,fatherid,[name],parentpath from ProductClass where isrecommend=1 and fatherid={0}", int.Parse(cid));
                dt = DbHelperSQL.Query(strWhere).Tables[0];
                int rowscount = dt.Rows.Count;
                strSql.Append("<ul>");
                for (int i = 0; i < rowscount; i++)
                {
                    String url = "/Productlist.aspx?tcid=" + dt.Rows[i]["ID"];
                    // A bid of "0" means no brand filter, so the b parameter is left off the link.
                    if (bid != "0")
                    {
                        url = "/Productlist.aspx?tcid=" + dt.Rows[i]["ID"] + "&b=" + bid;
                    }
                    strSql.Append("<li>" + "<a  href=\"" + url + "\" >" + dt.Rows[i]["name"] + "</a>");
                    strSql.Append("</li>");
                }
                strSql.Append("</ul>");
                dt.Dispose();
                return strSql.ToString();
            }else if(level == 3)
            {
                string strsql = "select fatherid from productclass where id=@id";
                // For a third-level class the list shows its siblings, which are the children of
                // its parent as read from fatherid.
                string fid = DbHelperSQL.GetSingle(strsql, new SqlParameter("@id", cid)).ToString();
                strWhere = string.Format("select ID,fatherid,[name],parentpath from ProductClass where isrecommend=1 and fatherid={0}", int.Parse(fid));


                dt = DbHelperSQL.Query(strWhere).Tables[0];
                int rowscount = dt.Rows.Count;
                strSql.Append("<ul>");
                for (int i = 0; i < rowscount; i++)
                {
                    String url = "/Productlist.aspx?tcid=" + dt.Rows[i]["ID"];
                    if (bid != "0")
                    {
                        url = "/Productlist.aspx?tcid=" + dt.Rows[i]["ID"] + "&b=" + bid;
                    }
                    // The entry whose ID equals cid is the current class and is marked with
                    // select_ss.
                    if (dt.Rows[i]["ID"].ToString() == cid)
                    {
                        
                            strSql.Append("<li>" + "<a class=\"select_ss\" href=\"" + url + "\">" + dt.Rows[i]["name"] + "</a>");
                            strSql.Append("</li>");
                    }
                    else
                    {
                        strSql.Append("<li><a href=\"" + url + "\">" + dt.Rows[i]["name"] + "</a>");
                        strSql.Append("</li>");
                    }
                }
                strSql.Append("</ul>");
                dt.Dispose();
                return strSql.ToString();
            }
            else
            {
                return "<span>分类-暂无其他类别</span>";
            }
        }
        /// <summary>
        /// 设置SQL条件
        /// </summary>
        /// <param name="m_Code">分类ID</param>
        /// <param name="m_Brand">品牌ID</param>
        /// <param name="m_Key">关键字</param>
        /// <returns></returns>
        public static string SetSqlWhere(string m_Code, string m_Brand, string m_Key)
        {
            string strWhere = string.Empty;            
            try
            {
                // A missing code or brand becomes "0", the sentinel that every later check treats
                // as not set.
                if (string.IsNullOrEmpty(m_Code))
                    m_Code = "0";
                if (string.IsNullOrEmpty(m_Brand))
                    m_Brand = "0";
                // A brand that PageValidate.IsNumber rejects is also reset to "0".
                if (!PageValidate.IsNumber(m_Brand))
                    m_Brand = "0";
                if (!string.IsNullOrEmpty(m_Key) && m_Key != "0")
                {
                    // The keyword arrives DES-encrypted and is decrypted here unless it is the "0"
                    // sentinel. If Decrypt throws, control lands in the catch below and the method
                    // returns an empty condition.
                    m_Key = DESEncrypt.Decrypt(m_Key);
                }
                if (m_Code != "0" && m_Brand != "0")
                {
                    // A category and a brand are never combined: all three inputs are reset, so
                    // the method returns an empty condition even when a keyword was given.
                    m_Code = "0";
                    m_Brand = "0";
                    m_Key = "0";
                }
                //生成查询条件              
                m_Code = PageValidate.FilterStr(m_Code);
				m_Brand = PageValidate.FilterStr(m_Brand);
                m_Key = PageValidate.FilterStr(m_Key);               
                // Each of the following branches assigns rather than appends, so only one
                // condition survives and the last one set wins: keyword over brand over category.
                if (m_Code != "" && m_Code != "0")
                {
                    // Category codes match by prefix. m_Code "0102" yields
                    // substring(p_typecode,1,4)='0102', which covers that class and any code that
                    // starts with it.
                    strWhere = " substring(p_typecode,1," + m_Code.Length + ")='" + m_Code + "' ";
                }
                if (m_Brand != "" && m_Brand != "0")
                {
                    strWhere = " P_BrandID=" + m_Brand + " ";
                }
                if (m_Key != "" && m_Key != "0")
                {
                    strWhere = "P_Title like '%" + m_Key + "%'";
                }
            }
            catch
            {
            }
            // The condition has no leading "where", so callers such as Product_Info_List need it
            // added before appending.
            return strWhere;
        }
        //商品列表
        private static string GetProList1(string objID, string bid)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Lists the recommended direct child classes of objID; int.Parse throws
            // FormatException for non-numeric input.
            string strWhere = string.Format("select ID,fatherid,[name],parentpath from ProductClass where isrecommend=1 and fatherid={0}", int.Parse(objID));
            dt = DbHelperSQL.Query(strWhere).Tables[0];
            string url;
            int rowscount = dt.Rows.Count;
            strSql.Append("<div>");
            for (int i = 0; i < rowscount; i++)
            {
                // Each link uses the parameter c, always includes b even when bid is "0", and
                // opens in a new window. Every entry, including the last, is followed by a
                // separator.
                url = "/Productlist.aspx?c=" + dt.Rows[i]["ID"] + "&b=" + bid;
                strSql.Append("<a href=\"" + url + "\" target=\"_blank\">" + dt.Rows[i]["name"] + "</a>&nbsp;|&nbsp;");
            }
            strSql.Append("</div>");
            dt.Dispose();
            return strSql.ToString();
        }
        #region 产品图片管理
        /// <summary>
        /// 获取产品图片列表
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public DataTable Cms_Docs_Table(string number)
        {
            // A null number is sent as an empty string, which matches pictures whose Pic_Number is
            // empty.
            return DbHelperSQL.Query("select * from Product_Pic where Pic_Number=@Pic_Number", new SqlParameter("@Pic_Number", number ?? "")).Tables[0];
        }
        /// <summary>
        /// 后台删除文件
        /// </summary>
        /// <param name="picid"></param>
        /// <returns></returns>
        public int DelDocs(string picid)
        {
            try
            {
                // The stored path must be read before the row is deleted, because the row is the
                // only record of where the file lives.
                string path = Convert.ToString(DbHelperSQL.GetSingle("select Pic_Path from Product_Pic where Pic_ID=@Pic_ID", new SqlParameter("@Pic_ID", picid)));
                // The file is removed first. If DelPath throws, the row delete is skipped, 0 is
                // returned and the record stays in place.
                UpFileLoad.DelPath(path);
                DbHelperSQL.ExecuteSql("delete from Product_Pic where Pic_ID=@Pic_ID", new SqlParameter("@Pic_ID", picid));
                // 1 means no exception occurred, not that a row matched; an unknown picid also
                // returns 1.
                return 1;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取附件路径
        /// </summary>
        /// <param name="picid"></param>
        /// <returns></returns>
        public string GetCms_DocsPath(string picid)
        {
            // The filter is on Pic_CommID, the owning record, not on the picture ID. Ordering by
            // Pic_ID ascending puts the earliest picture in the first row.
            object obj = DbHelperSQL.GetSingle("select Pic_Path from Product_Pic where Pic_CommID=@Pic_CommID order by Pic_ID asc", new SqlParameter("@Pic_CommID", picid));
            if (obj == null)
            {
                // When no picture exists, an empty string is returned rather than null.
                return "";
            }
            else
            {
                return obj.ToString();
            }
        }
        /// <summary>
        /// 添加附件
        /// </summary>
        /// <param name="cds"></param>
        /// <returns></returns>
        public int Cms_Docs_Add(Product_Pic cds)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Product_Pic(");
            strSql.Append("Pic_Number,Pic_Path,Pic_SourceName,Pic_CommID,Pic_Opratedatetime,UserID,Pic_Type)");
            strSql.Append(" values (");
            strSql.Append("@Pic_Number,@Pic_Path,@Pic_SourceName,@Pic_CommID,@Pic_Opratedatetime,@UserID,@Pic_Type)");
            // Parameters are typed with fixed sizes (VarChar 20, 200 and 50 for number, path and
            // source name), and their order must match the index assignments below.
            SqlParameter[] parameters = {
					new SqlParameter("@Pic_Number", SqlDbType.VarChar,20),
					new SqlParameter("@Pic_Path", SqlDbType.VarChar,200),
					new SqlParameter("@Pic_SourceName", SqlDbType.VarChar,50),
					new SqlParameter("@Pic_CommID", SqlDbType.Int,4),
					new SqlParameter("@Pic_Opratedatetime", SqlDbType.DateTime),
					new SqlParameter("@UserID", SqlDbType.Int,4),
                    new SqlParameter("@Pic_Type", SqlDbType.Int,4)};
            parameters[0].Value = cds.Pic_Number;
            parameters[1].Value = cds.Pic_Path;
            parameters[2].Value = cds.Pic_SourceName;
            parameters[3].Value = cds.Pic_CommID;
            parameters[4].Value = cds.Pic_Opratedatetime;
            parameters[5].Value = cds.UserID;
            parameters[6].Value = cds.Pic_Type;
            // Returns DbHelperSQL.ExecuteSql's result for the single insert.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion
        /// <summary>
        /// 获取产品首图
        /// </summary>
        /// <param name="m_ProID"></param>
        /// <returns></returns>
        public static string GetProductPic(string m_ProID)
        {
            string strProPic=string.Empty;
            // Unlike GetCms_DocsPath there is no ORDER BY, so when a product has several pictures
            // the database decides which row supplies the path.
            object obj = DbHelperSQL.GetSingle("select pic_path from Product_Pic where pic_CommID=@pic_CommID", new SqlParameter("@pic_CommID", m_ProID));
            if (obj == null)
            {
                // With no picture row, the placeholder image path is returned.
                return "/images/pNull.jpg";
            }
            string strPath=obj.ToString();
            if (strPath.Split('|').Length > 0)
            {
                // Pic_Path may hold several paths separated by '|'. The first one is taken and its
                // first character dropped, so "~/up/a.jpg|~/up/b.jpg" gives "/up/a.jpg".
                strProPic=strPath.Split('|')[0].Remove(0,1);
                if (string.IsNullOrEmpty(strProPic))
                {
                    // If the first segment held only one character, nothing is left and the
                    // placeholder is used.
                    strProPic = "/images/pNull.jpg";
                }
                return strProPic;
            }
            else
                return "/images/pNull.jpg";
        }

	}
}
