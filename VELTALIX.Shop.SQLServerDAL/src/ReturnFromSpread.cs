/*
 * Persists withdrawal requests in the ReturnFromSpread table, which carries an sType column
 * alongside the amount and status. Add inserts a request and returns its identity, and Update
 * records only the processing fields. GetModel loads one row by ID, and the list, page and count
 * methods wrap a caller's where fragment around the alias T. Add and Update both treat
 * DateTime.MinValue as an unset date, but differently. Add substitutes the current time for
 * CreatDate, while Update stores NULL for OperateDate.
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
    /// 数据访问类 ReturnFromSpread. The list queries name the table T: callers' where strings use T.UserID, T.sType, T.CreatDate.
    /// </summary>
    public class ReturnFromSpread : IReturnFromSpread
    {
        /// <summary>
        /// Adds a withdrawal request and returns its new ID.
        /// </summary>
        public int Add(Model.ReturnFromSpread model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@UserID", SqlDbType.Int, 4),
                new SqlParameter("@ReturnMoney", SqlDbType.Decimal) { Precision = 18, Scale = 2 },
                new SqlParameter("@Status", SqlDbType.Int, 4),
                new SqlParameter("@CreatDate", SqlDbType.DateTime),
                new SqlParameter("@sType", SqlDbType.Int, 4)};
            parameters[0].Value = model.UserID;
            parameters[1].Value = model.ReturnMoney;
            parameters[2].Value = model.Status;
            // An unset CreatDate is replaced by the local clock of the machine running this code,
            // so every request added here has a creation date.
            parameters[3].Value = model.CreatDate == DateTime.MinValue ? DateTime.Now : model.CreatDate;
            parameters[4].Value = model.sType;
            // The identity of the inserted row comes back from the trailing select @@IDENTITY.
            object obj = DbHelperSQL.GetSingle("insert into ReturnFromSpread(UserID,ReturnMoney,Status,CreatDate,sType) values (@UserID,@ReturnMoney,@Status,@CreatDate,@sType);select @@IDENTITY", parameters);
            // 0 means no value came back.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Records the processing of a request: Status, OperateDate, Operator.
        /// </summary>
        public bool Update(Model.ReturnFromSpread model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@Status", SqlDbType.Int, 4),
                new SqlParameter("@OperateDate", SqlDbType.DateTime),
                new SqlParameter("@Operator", SqlDbType.NVarChar, 50),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.Status;
            // An unset OperateDate is stored as NULL.
            parameters[1].Value = model.OperateDate == DateTime.MinValue ? (object)DBNull.Value : model.OperateDate;
            parameters[2].Value = model.Operator;
            parameters[3].Value = model.ID;
            // Only Status, OperateDate and Operator change; UserID, ReturnMoney, sType and
            // CreatDate are left as stored. The result is true when a row with this ID was found.
            return DbHelperSQL.ExecuteSql("update ReturnFromSpread set Status=@Status,OperateDate=@OperateDate,Operator=@Operator where ID=@ID", parameters) > 0;
        }

        /// <summary>
        /// The request with this ID, or null.
        /// </summary>
        public Model.ReturnFromSpread GetModel(int ID)
        {
            SqlParameter p = new SqlParameter("@ID", SqlDbType.Int, 4);
            p.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from ReturnFromSpread where ID=@ID", p);
            // No row for the ID gives null.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.ReturnFromSpread model = new Model.ReturnFromSpread();
            // NULL numeric and date columns are skipped and keep the new model's values.
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["UserID"] != DBNull.Value) model.UserID = Convert.ToInt32(row["UserID"]);
            if (row["ReturnMoney"] != DBNull.Value) model.ReturnMoney = Convert.ToDecimal(row["ReturnMoney"]);
            if (row["CreatDate"] != DBNull.Value) model.CreatDate = Convert.ToDateTime(row["CreatDate"]);
            if (row["sType"] != DBNull.Value) model.sType = Convert.ToInt32(row["sType"]);
            if (row["Status"] != DBNull.Value) model.Status = Convert.ToInt32(row["Status"]);
            if (row["OperateDate"] != DBNull.Value) model.OperateDate = Convert.ToDateTime(row["OperateDate"]);
            // A NULL Operator becomes an empty string through DBNull.ToString.
            model.Operator = row["Operator"].ToString();
            return model;
        }

        /// <summary>
        /// All requests matching strWhere, newest first.
        /// </summary>
        public DataSet GetOrderList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select T.* from ReturnFromSpread T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Newest first, by creation date.
            strSql.Append(" order by T.CreatDate desc");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) of the requests matching strWhere in the given order.
        /// </summary>
        public DataSet GetOrderList(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // The default order is T.ID desc. A supplied orderby goes in untrimmed and must refer
            // to columns through T.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby);
            strSql.Append(") AS Row, T.* from ReturnFromSpread T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // Keeps rows numbered startIndex through endIndex inclusive. For example, 21..30 is
            // page three at ten rows per page.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        public int GetRecordCount(string strWhere)
        {
            // Uses the same T alias as the list queries, so one where string serves both.
            StringBuilder strSql = new StringBuilder("select count(1) from ReturnFromSpread T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            // A null scalar is reported as 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }
    }
}
