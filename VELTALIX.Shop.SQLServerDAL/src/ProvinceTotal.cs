/*
 * Counts, pages through and deletes rows of the ProvinceTotal table via DbHelperSQL, taking where
 * and order clauses from the caller as raw SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 ProvinceTotal（省级销售提成）
    /// </summary>
    public class ProvinceTotal : IProvinceTotal
    {
        /// <summary>
        /// 批量删除数据（idlist: "1,2,3"）
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is placed in the statement unchanged and must be comma-separated numeric IDs;
            // the result is true when any row was deleted.
            return DbHelperSQL.ExecuteSql("delete from ProvinceTotal where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            string strSql = "select count(1) from ProvinceTotal";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 分页获取数据列表：第 startIndex 到 endIndex 行（从 1 起，含两端）
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // T. is put before the trimmed orderby, so orderby must start with a column of
            // ProvinceTotal: "ID asc" becomes "T.ID asc", and in a longer list only the first
            // column gets the prefix.
            string strSql = "SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by T."
                + (string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "ID desc" : orderby.Trim())
                + ") AS Row, T.* from ProvinceTotal T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " WHERE " + strWhere;
            }
            // The outer query has no order by, so the rows of the page are not sorted by Row.
            strSql += " ) TT WHERE TT.Row between @startIndex and @endIndex";
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)
            };
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql, parameters);
        }
    }
}
