/*
 * Counts, pages and batch-deletes S_Record rows. GetRecordCount and GetListByPage both alias the
 * table as T, so one filter string such as T.ID > 5 works in either. The count gives the total
 * from which a caller can work out page ranges.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 S_Record（推广返利记录，由 GSP_GP_SaveAfterPaySucess 写入）
    /// </summary>
    public class S_Record : IS_Record
    {
        /// <summary>
        /// 批量删除数据，idlist 为逗号分隔的ID
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return DbHelperSQL.ExecuteSql("delete from S_Record where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            string strSql = "select count(1) from S_Record T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 分页获取数据列表，startIndex 与 endIndex 为从 1 起的行号（含两端）
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // With no ordering given, rows are numbered newest ID first. A given orderby is
            // trimmed and used as it stands, for example "T.ID asc".
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby.Trim());
            strSql.Append(") AS Row, T.* from S_Record T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // Row numbers start at 1 and both ends are included, so with 10 rows per page, page 3
            // is startIndex 21 and endIndex 30. The final order by keeps the rows in that
            // numbering.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
