/*
 * Builds and runs one select over UserConsumption with an optional top count, filter and order.
 */
using System.Data;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 UserConsumption（会员消费与每日返利明细）
    /// </summary>
    public class UserConsumption : IUserConsumption
    {
        /// <summary>
        /// 获得前几行数据（Top 不大于 0 时为全部）
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Top 5 gives "select top 5 * from UserConsumption". The filter is appended as it
            // stands, and a blank order falls back to ID desc, newest first.
            string strSql = "select " + (Top > 0 ? "top " + Top + " " : "") + "* from UserConsumption";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            strSql += " order by " + (string.IsNullOrEmpty(filedOrder) || filedOrder.Trim() == "" ? "ID desc" : filedOrder);
            return DbHelperSQL.Query(strSql);
        }
    }
}
