/*
 * Reads SYS_OrderDetails rows through DbHelperSQL, optionally filtered by a where clause from the
 * caller, always sorted by OD_ID.
 */
using System.Data;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 SYS_OrderDetails
    /// </summary>
    public class SYS_OrderDetails : ISYS_OrderDetails
    {
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from SYS_OrderDetails";
            // A null, empty or whitespace-only filter adds no where clause, so every row is
            // returned.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by OD_ID");
        }
    }
}
