/*
 * Accesses the SYS_Order table, where O_CommID is the row key and O_ID the order number.
 * insertAgentOrder runs a caller-built batch of statements as one transaction through
 * DbHelperSQL.ExecuteSqlTran and turns a SqlException into false. Update rewrites the listed
 * columns of one order by O_CommID, and GetModel maps the row back. GetRecordCount and
 * GetListByPage filter with a caller's where fragment. GetRecordCount uses no alias while the
 * paged query names the table T, so a where string meant for both should use bare column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 SYS_Order; O_CommID is the identity key, O_ID the order number.
    /// </summary>
    public class SYS_Order : ISYS_Order
    {
        /// <summary>
        /// Runs the caller's insert statements in one transaction; false when any of them fails.
        /// </summary>
        public bool insertAgentOrder(List<string> sqlList)
        {
            try
            {
                // Any positive result from ExecuteSqlTran counts as success; 0 or less gives
                // false.
                return DbHelperSQL.ExecuteSqlTran(sqlList) > 0;
            }
            catch (SqlException)
            {
                // A database error yields false. Exceptions of other types are not caught here and
                // reach the caller.
                return false;
            }
        }

        /// <summary>
        /// Writes the order's fields (not O_Type, O_Note, O_UpdateTotal or O_Opratedatetime).
        /// </summary>
        public bool Update(Model.SYS_Order model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SYS_Order set O_ID=@O_ID,O_UserName=@O_UserName,O_UserTel=@O_UserTel,O_UserMobile=@O_UserMobile,O_UserAddress=@O_UserAddress,");
            strSql.Append("O_Total=@O_Total,O_Status=@O_Status,O_BuyType=@O_BuyType,O_UserID=@O_UserID,CommFlag=@CommFlag,");
            strSql.Append("O_ExpressCompanyCN=@O_ExpressCompanyCN,O_ExpressNumber=@O_ExpressNumber where O_CommID=@O_CommID");
            SqlParameter[] parameters = {
                new SqlParameter("@O_ID", SqlDbType.NVarChar, 50),
                new SqlParameter("@O_UserName", SqlDbType.NVarChar, 50),
                new SqlParameter("@O_UserTel", SqlDbType.NVarChar, 50),
                new SqlParameter("@O_UserMobile", SqlDbType.NVarChar, 200),
                new SqlParameter("@O_UserAddress", SqlDbType.NVarChar, 200),
                new SqlParameter("@O_Total", SqlDbType.Decimal) { Precision = 18, Scale = 2 },
                new SqlParameter("@O_Status", SqlDbType.Int, 4),
                new SqlParameter("@O_BuyType", SqlDbType.Int, 4),
                new SqlParameter("@O_UserID", SqlDbType.Int, 4),
                new SqlParameter("@CommFlag", SqlDbType.Int, 4),
                new SqlParameter("@O_ExpressCompanyCN", SqlDbType.NVarChar, 50),
                new SqlParameter("@O_ExpressNumber", SqlDbType.NVarChar, 50),
                new SqlParameter("@O_CommID", SqlDbType.Int, 4)};
            // The indexes follow the parameter array above; @O_CommID at index 12 selects the row
            // to update.
            parameters[0].Value = model.O_ID;
            parameters[1].Value = model.O_UserName;
            parameters[2].Value = model.O_UserTel;
            parameters[3].Value = model.O_UserMobile;
            parameters[4].Value = model.O_UserAddress;
            parameters[5].Value = model.O_Total;
            parameters[6].Value = model.O_Status;
            parameters[7].Value = model.O_BuyType;
            parameters[8].Value = model.O_UserID;
            parameters[9].Value = model.CommFlag;
            parameters[10].Value = model.O_ExpressCompanyCN;
            parameters[11].Value = model.O_ExpressNumber;
            parameters[12].Value = model.O_CommID;
            // True when an order with this O_CommID was updated.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// The order with this O_CommID, or null.
        /// </summary>
        public Model.SYS_Order GetModel(int O_CommID)
        {
            SqlParameter p = new SqlParameter("@O_CommID", SqlDbType.Int, 4);
            p.Value = O_CommID;
            // The lookup is by the key O_CommID, not by the order number O_ID.
            DataSet ds = DbHelperSQL.Query("select top 1 * from SYS_Order where O_CommID=@O_CommID", p);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.SYS_Order model = new Model.SYS_Order();
            if (row["O_CommID"] != DBNull.Value) model.O_CommID = Convert.ToInt32(row["O_CommID"]);
            // Text columns use ToString, so a NULL becomes an empty string, while numeric columns
            // are skipped when NULL.
            model.O_ID = row["O_ID"].ToString();
            model.O_UserName = row["O_UserName"].ToString();
            model.O_UserTel = row["O_UserTel"].ToString();
            model.O_UserMobile = row["O_UserMobile"].ToString();
            model.O_UserAddress = row["O_UserAddress"].ToString();
            if (row["O_Total"] != DBNull.Value) model.O_Total = Convert.ToDecimal(row["O_Total"]);
            if (row["O_Status"] != DBNull.Value) model.O_Status = Convert.ToInt32(row["O_Status"]);
            if (row["O_BuyType"] != DBNull.Value) model.O_BuyType = Convert.ToInt32(row["O_BuyType"]);
            if (row["O_UserID"] != DBNull.Value) model.O_UserID = Convert.ToInt32(row["O_UserID"]);
            if (row["CommFlag"] != DBNull.Value) model.CommFlag = Convert.ToInt32(row["CommFlag"]);
            model.O_ExpressCompanyCN = row["O_ExpressCompanyCN"].ToString();
            model.O_ExpressNumber = row["O_ExpressNumber"].ToString();
            return model;
        }

        /// <summary>
        /// Counts orders matching strWhere, or all orders when it is null or blank. The table has
        /// no alias here, so the where string cannot use T; a null scalar is reported as 0.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select count(1) from SYS_Order");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) of the orders matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // The default is T.O_CommID desc, highest key first. A supplied orderby is used
            // untrimmed and must refer to columns through T.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.O_CommID desc" : orderby);
            strSql.Append(") AS Row, T.* from SYS_Order T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // An inclusive window numbered from 1. For example, startIndex 1 with endIndex 15
            // gives the first fifteen rows, sorted by row number.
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
