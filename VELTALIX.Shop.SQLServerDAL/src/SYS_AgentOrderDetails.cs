/*
 * Reads order lines from SYS_AgentOrderDetails and inserts nothing itself. GetModel returns the
 * lowest-ID line for an order number, mapping four of its columns. GetList returns every line
 * matching a caller's where fragment, in ID order.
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
    /// 数据访问类 SYS_AgentOrderDetails (rows are written by the agents' salesentry page in its own SQL).
    /// </summary>
    public class SYS_AgentOrderDetails : ISYS_AgentOrderDetails
    {
        /// <summary>
        /// The (first) line of the order with this order number, or null.
        /// </summary>
        public Model.SYS_AgentOrderDetails GetModel(string O_ID)
        {
            SqlParameter p = new SqlParameter("@O_ID", SqlDbType.NVarChar, 50);
            p.Value = O_ID;
            // An order number can match several lines; sorting by ID with top 1 picks the one with
            // the lowest ID.
            DataSet ds = DbHelperSQL.Query("select top 1 * from SYS_AgentOrderDetails where O_ID=@O_ID order by ID", p);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.SYS_AgentOrderDetails model = new Model.SYS_AgentOrderDetails();
            // Text columns use ToString, so a NULL becomes an empty string, while numeric columns
            // are skipped when NULL.
            model.O_ID = row["O_ID"].ToString();
            model.OD_ProductName = row["OD_ProductName"].ToString();
            if (row["OD_Price"] != DBNull.Value) model.OD_Price = Convert.ToDecimal(row["OD_Price"]);
            if (row["OD_Count"] != DBNull.Value) model.OD_Count = Convert.ToInt32(row["OD_Count"]);
            return model;
        }

        /// <summary>
        /// Returns the lines matching strWhere, or all lines when it is null or blank, ordered by
        /// ID. The table has no alias, so the where text uses bare column names.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select * from SYS_AgentOrderDetails");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by ID");
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
