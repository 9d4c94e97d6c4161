/*
 * Stores withdrawal requests in the ReturnFromBonus table via DbHelperSQL. Add and Update share
 * the Parameters helper, which builds one parameter set covering every column. The insert
 * statement names only four of those parameters, while the update names all of them and uses ID to
 * select the row. GetModel maps a row back to the model, and the list and count queries append the
 * caller's where fragment after the alias T. The single-argument GetOrderList returns rows by
 * ascending ID, and the paged overload uses the caller's order.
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
    /// 数据访问类 ReturnFromBonus（返利提现申请）；查询以 T 为表别名，调用者的条件可写 T.列名
    /// </summary>
    public class ReturnFromBonus : IReturnFromBonus
    {
        /// <summary>
        /// 增加一条申请，返回新ID
        /// </summary>
        public int Add(Model.ReturnFromBonus model)
        {
            // The trailing select @@IDENTITY returns the identity value produced by the insert,
            // which GetSingle hands back as the new ID.
            string strSql = "insert into ReturnFromBonus(UserID,ReturnMoney,Status,CreatDate) values (@UserID,@ReturnMoney,@Status,@CreatDate);select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(strSql, Parameters(model));
            // 0 stands for no ID having been returned.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.ReturnFromBonus model)
        {
            string strSql = "update ReturnFromBonus set UserID=@UserID,ReturnMoney=@ReturnMoney,Status=@Status,CreatDate=@CreatDate,"
                + "OperateDate=@OperateDate,Operator=@Operator where ID=@ID";
            // Parameters(model) supplies @ID, so model.ID must name an existing row. Every listed
            // column is overwritten from the model, CreatDate included.
            return DbHelperSQL.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时返回 null
        /// </summary>
        public Model.ReturnFromBonus GetModel(int ID)
        {
            SqlParameter parameter = new SqlParameter("@ID", SqlDbType.Int, 4);
            parameter.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from ReturnFromBonus where ID=@ID", parameter);
            // Zero rows means no request has this ID, and the caller gets null.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.ReturnFromBonus model = new Model.ReturnFromBonus();
            // Every column is checked for NULL, Operator included, so a NULL leaves that property
            // at the new model's value.
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["UserID"] != DBNull.Value) model.UserID = Convert.ToInt32(row["UserID"]);
            if (row["ReturnMoney"] != DBNull.Value) model.ReturnMoney = Convert.ToDecimal(row["ReturnMoney"]);
            if (row["Status"] != DBNull.Value) model.Status = Convert.ToInt32(row["Status"]);
            if (row["CreatDate"] != DBNull.Value) model.CreatDate = Convert.ToDateTime(row["CreatDate"]);
            if (row["OperateDate"] != DBNull.Value) model.OperateDate = Convert.ToDateTime(row["OperateDate"]);
            if (row["Operator"] != DBNull.Value) model.Operator = row["Operator"].ToString();
            return model;
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // The alias T lets callers' where strings use the T.column form.
            string strSql = "select count(1) from ReturnFromBonus T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            // A null scalar counts as 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 获得全部符合条件的申请（导出用），列按表的顺序
        /// </summary>
        public DataSet GetOrderList(string strWhere)
        {
            string strSql = "select T.* from ReturnFromBonus T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            // Rows come back in ascending ID order.
            return DbHelperSQL.Query(strSql + " order by T.ID");
        }

        /// <summary>
        /// 分页获取申请列表，startIndex 与 endIndex 为从 1 起的行号（含两端）
        /// </summary>
        public DataSet GetOrderList(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // The orderby text is trimmed and placed after ORDER BY as written. A null or blank
            // value falls back to T.ID desc.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby.Trim());
            strSql.Append(") AS Row, T.* from ReturnFromBonus T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // Row numbering starts at 1, so startIndex 1 with endIndex 20 returns the first twenty
            // matches. The result is sorted by that row number.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 各列的参数（Add 只使用前四个）；未设置的日期写 NULL
        /// </summary>
        private SqlParameter[] Parameters(Model.ReturnFromBonus model)
        {
            // The index assignments below depend on this array's order, while the SQL statements
            // bind the parameters by name.
            SqlParameter[] parameters = {
                new SqlParameter("@UserID", SqlDbType.Int, 4),
                new SqlParameter("@ReturnMoney", SqlDbType.Decimal, 9),
                new SqlParameter("@Status", SqlDbType.Int, 4),
                new SqlParameter("@CreatDate", SqlDbType.DateTime),
                new SqlParameter("@OperateDate", SqlDbType.DateTime),
                new SqlParameter("@Operator", SqlDbType.NVarChar, 50),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.UserID;
            parameters[1].Value = model.ReturnMoney;
            parameters[2].Value = model.Status;
            // Unset dates (DateTime.MinValue) reach the database as NULL for both CreatDate and
            // OperateDate.
            parameters[3].Value = model.CreatDate == DateTime.MinValue ? (object)DBNull.Value : model.CreatDate;
            parameters[4].Value = model.OperateDate == DateTime.MinValue ? (object)DBNull.Value : model.OperateDate;
            parameters[5].Value = model.Operator;
            parameters[6].Value = model.ID;
            return parameters;
        }
    }
}
