/*
 * Builds HTML select elements as strings for province, city, district, occupation, sex and shop
 * choices, marking the option whose value matches the given one as selected. The province, city
 * and district lists read the AreaCN table by six-digit AreaCode patterns. The province and city
 * selects call script functions on change so that the next level can be loaded. Queries share the
 * thread-static fields for the SQL text and the result table, so each call overwrites whatever an
 * earlier call on the same thread left there.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using VELTALIX.Shop.DBUtility;
using System.Text;

namespace Web.Shop.UserControls
{
    public class DropDownList
    {
        /// <summary>
        /// Each thread has its own copy of these fields, so calls on different threads do not
        /// overwrite each other; within one call they hold only scratch values.
        /// </summary>
        [ThreadStatic]
        public static string m_SqlParams;
        [ThreadStatic]
        public static DataTable m_Dt;

        /// <summary>
        /// 省的下拉框
        /// </summary>
        /// <param name="objID"></param>
        /// <returns></returns>
        public static string DropDownListState(string objID)
        {
            // The pattern matches codes ending in four zeros, the province rows: 110000 matches,
            // 110100 does not.
            m_SqlParams = "SELECT [AreaID], [AreaState], [AreaCity], [AreaCode] FROM [AreaCN] WHERE AreaCode LIKE '__0000'";
            m_Dt = new DataTable();
            m_Dt = DbHelperSQL.Query(m_SqlParams).Tables[0];

            StringBuilder strList = new StringBuilder();
            strList.Append("<select onchange=\"GetDropDownListCity(this.value);\" style=\"width:130px;\" id=\"DropDownListState\" name=\"DropDownListState\">");
            // The placeholder posts 0, which no six-character code matched by the pattern can
            // equal.
            strList.Append("<option value=\"0\">请选择</option>");
            int m_DtCount = m_Dt.Rows.Count;
            for (int i = 0; i < m_DtCount; i++)
            {
                if (m_Dt.Rows[i]["AreaCode"].ToString() == objID)
                {
                    strList.Append("<option selected=\"selected\" value=\"" + m_Dt.Rows[i]["AreaCode"] + "\">" + m_Dt.Rows[i]["AreaState"] + "</option>");
                }
                else
                {
                    strList.Append("<option value=\"" + m_Dt.Rows[i]["AreaCode"] + "\">" + m_Dt.Rows[i]["AreaState"] + "</option>");
                }
            }
            m_Dt.Dispose();
            strList.Append("</select>");
            return strList.ToString();
        }

        /// <summary>
        /// 市的下拉框
        /// </summary>
        /// <param name="objID"></param>
        /// <returns></returns>
        public static string DropDownListCity(string objID)
        {
            m_Dt = new DataTable();
            StringBuilder strList = new StringBuilder();
            strList.Append("<select onchange=\"GetDropDownListCityState(this.value);\" style=\"width:160px;\" id=\"DropDownListCity\" name=\"DropDownListCity\">");
            // Anything other than a six-character code yields only the placeholder option.
            if (!string.IsNullOrEmpty(objID) && objID.Length == 6)
            {
                // The fourth digit picks the query. For 110100 it is 1, so the list holds codes
                // 11__00 other than 110000. For 320000 it is 0, so the list holds 32__00 other
                // than 320000 itself. Both queries drop rows with the excluded AreaCity value.
                if (objID.Substring(3, 1) != "0")
                {
                    //直辖市
                    m_SqlParams = "SELECT [AreaID], [AreaState], [AreaCity], [AreaCode] FROM [AreaCN] WHERE AreaCode ";
                    // Quotes in the code are doubled before the text is pasted into the SQL.
                    m_SqlParams += "LIKE '" + objID.Substring(0, 2).Replace("'", "''") + "__00' AND ";
                    m_SqlParams += "AreaCode<>'" + objID.Substring(0, 3).Replace("'", "''") + "000' AND AreaCity<>'县'";
                }
                else
                {
                    // 省下面的市
                    m_SqlParams = "SELECT [AreaID], [AreaState], [AreaCity], [AreaCode] FROM [AreaCN] WHERE AreaCode LIKE '" + objID.Substring(0, 2).Replace("'", "''") + "__00' AND AreaCode<>'" + objID.Replace("'", "''") + "' AND AreaCity<>'县'";
                }
                m_Dt = DbHelperSQL.Query(m_SqlParams).Tables[0];
                int m_DtCount = m_Dt.Rows.Count;
                strList.Append("<option value=\"0\">请选择</option>");
                for (int i = 0; i < m_DtCount; i++)
                {
                    if (m_Dt.Rows[i]["AreaCode"].ToString() == objID)
                    {
                        strList.Append("<option selected=\"selected\" value=\"" + m_Dt.Rows[i]["AreaCode"] + "\">" + m_Dt.Rows[i]["AreaCity"] + "</option>");
                    }
                    else
                    {
                        strList.Append("<option value=\"" + m_Dt.Rows[i]["AreaCode"] + "\">" + m_Dt.Rows[i]["AreaCity"] + "</option>");
                    }
                }
            }
            else
            {
                strList.Append("<option value=\"0\">请选择</option>");
            }
            strList.Append("</select>");
            // m_Dt was created empty at the top, so there is a table to dispose even when no query
            // ran.
            m_Dt.Dispose();
            return strList.ToString();
        }

        /// <summary>
        /// 区县下拉框
        /// </summary>
        /// <param name="objID"></param>
        /// <returns></returns>
        public static string DropDownListCityState(string objID)
        {
            m_Dt = new DataTable();
            StringBuilder strList = new StringBuilder();
            strList.Append("<select style=\"width:130px;\" id=\"DropDownListCityState\" name=\"DropDownListCityState\">");
            if (!string.IsNullOrEmpty(objID) && objID.Length == 6)
            {
                m_SqlParams = "SELECT [AreaID], [AreaState], [AreaCity], [AreaCode] FROM [AreaCN] ";
                // For 110105 the list holds codes starting with 1101 except 110100, minus the
                // excluded AreaCity value; the option equal to objID is the selected one.
                m_SqlParams += "WHERE AreaCity<>'市辖区' and AreaCode<>'" + objID.Substring(0, 4).Replace("'", "''") + "00' ";
                m_SqlParams += "and SubString(AreaCode,1,4)='" + objID.Substring(0, 4).Replace("'", "''") + "'";

                m_Dt = DbHelperSQL.Query(m_SqlParams).Tables[0];
                int m_DtCount = m_Dt.Rows.Count;
                strList.Append("<option value=\"0\">请选择</option>");
                for (int i = 0; i < m_DtCount; i++)
                {
                    if (m_Dt.Rows[i]["AreaCode"].ToString() == objID)
                    {
                        strList.Append("<option selected=\"selected\" value=\"" + m_Dt.Rows[i]["AreaCode"] + "\">" + m_Dt.Rows[i]["AreaCity"] + "</option>");
                    }
                    else
                    {
                        strList.Append("<option value=\"" + m_Dt.Rows[i]["AreaCode"] + "\">" + m_Dt.Rows[i]["AreaCity"] + "</option>");
                    }
                }
            }
            else
            {
                strList.Append("<option value=\"0\">请选择</option>");
            }
            strList.Append("</select>");
            m_Dt.Dispose();
            return strList.ToString();
        }

        /// <summary>
        /// 职业下拉框
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string DropDownListZhiYe(string defaultValue)
        {
            m_Dt = new DataTable();
            StringBuilder strList = new StringBuilder();
            // Occupation rows are SYS_Params entries of type 3, highest CommOrder first. There is
            // no placeholder, so the first row shows when nothing matches.
            m_Dt = DbHelperSQL.Query("select CommText,CommValue from SYS_Params where PT_Type_ID=3 order by CommOrder desc").Tables[0];
            strList.Append("<select style=\"width:190px;\" id=\"DropDownZhiYe\" name=\"DropDownZhiYe\">");
            for (int i = 0; i < m_Dt.Rows.Count; i++)
            {
                if (m_Dt.Rows[i]["CommValue"].ToString() == defaultValue)
                {
                    strList.Append("<option selected=\"selected\" value=\"" + m_Dt.Rows[i]["CommValue"] + "\">" + m_Dt.Rows[i]["CommText"] + "</option>");
                }
                else
                {
                    strList.Append("<option value=\"" + m_Dt.Rows[i]["CommValue"] + "\">" + m_Dt.Rows[i]["CommText"] + "</option>");
                }
            }
            strList.Append("</select>");
            m_Dt.Dispose();
            return strList.ToString();
        }

        /// <summary>
        /// 用户的性别
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string DropDownListUserSex(string defaultValue)
        {
            StringBuilder strList = new StringBuilder();
            strList.Append("<select style=\"width:190px;\" id=\"DropDownUserSex\" name=\"DropDownUserSex\">");
            // Only "0" and "1" produce options; any other value, null included, gives an empty
            // select.
            if (defaultValue == "0")
            {
                strList.Append("<option selected=\"selected\" value=\"0\">男</option>");
                strList.Append("<option value=\"1\">女</option>");
            }
            else if (defaultValue == "1")
            {
                strList.Append("<option value=\"0\">男</option>");
                strList.Append("<option selected=\"selected\" value=\"1\">女</option>");
            }
            strList.Append("</select>");
            return strList.ToString();
        }

        /// <summary>
        /// 网站列表
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string DropDownListShop(string defaultValue)
        {
            m_Dt = new DataTable();
            StringBuilder strList = new StringBuilder();
            // Only shops with isUsed 1 are listed, highest SortNum first, after a 0 placeholder.
            m_Dt = DbHelperSQL.Query("select sName,ID from OtherShop where isUsed=1 order by SortNum desc").Tables[0];
            strList.Append("<select style=\"width:190px;\" id=\"DropDownShop\" name=\"DropDownShop\">");
            strList.Append("<option value=\"0\">请选择</option>");
            for (int i = 0; i < m_Dt.Rows.Count; i++)
            {
                // IDs are compared as text, so defaultValue has to match the ID column's string
                // form.
                if (m_Dt.Rows[i]["ID"].ToString() == defaultValue)
                {
                    strList.Append("<option selected=\"selected\" value=\"" + m_Dt.Rows[i]["ID"] + "\">" + m_Dt.Rows[i]["sName"] + "</option>");
                }
                else
                {
                    strList.Append("<option value=\"" + m_Dt.Rows[i]["ID"] + "\">" + m_Dt.Rows[i]["sName"] + "</option>");
                }
            }
            strList.Append("</select>");
            m_Dt.Dispose();
            return strList.ToString();
        }
    }
}
