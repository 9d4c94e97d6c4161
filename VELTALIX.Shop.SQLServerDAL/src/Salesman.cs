/*
 * Stores salesmen (UserName, Mobile, Address, RmMoney) in the Salesman table. Add and Update take
 * their values from the shared Parameters helper, whose five entries cover both statements.
 * GetModel maps a single row back to the model. GetList, GetRecordCount and GetListByPage insert a
 * raw where clause into the SQL text, and GetListByPage also inserts an order clause.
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
    /// 数据访问类 Salesman
    /// </summary>
    public class Salesman : ISalesman
    {
        public int Add(Model.Salesman model)
        {
            // The helper also supplies @ID, which the insert text never references, so the model's
            // ID is ignored and the database assigns one. The trailing select @@IDENTITY returns
            // that ID, and a null from GetSingle gives 0.
            object obj = DbHelperSQL.GetSingle("insert into Salesman(UserName,Mobile,Address,RmMoney) values (@UserName,@Mobile,@Address,@RmMoney);select @@IDENTITY", Parameters(model));
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update(Model.Salesman model)
        {
            // Rows are matched on model.ID, so the model must carry the ID of an existing row;
            // otherwise nothing changes and the result is false.
            return DbHelperSQL.ExecuteSql("update Salesman set UserName=@UserName,Mobile=@Mobile,Address=@Address,RmMoney=@RmMoney where ID=@ID", Parameters(model)) > 0;
        }

        public bool DeleteList(string IDlist)
        {
            // IDlist is inserted into the text unchanged, so "4,8" deletes IDs 4 and 8.
            return DbHelperSQL.ExecuteSql("delete from Salesman where ID in (" + IDlist + ")") > 0;
        }

        /// <summary>
        /// The salesman with this ID, or null.
        /// </summary>
        public Model.Salesman GetModel(int ID)
        {
            SqlParameter p = new SqlParameter("@ID", SqlDbType.Int, 4);
            p.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Salesman where ID=@ID", p);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.Salesman model = new Model.Salesman();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            // These three columns are read without a DBNull check. DBNull.ToString() gives an
            // empty string, so a null column arrives as "" rather than null.
            model.UserName = row["UserName"].ToString();
            model.Mobile = row["Mobile"].ToString();
            model.Address = row["Address"].ToString();
            if (row["RmMoney"] != DBNull.Value) model.RmMoney = Convert.ToDecimal(row["RmMoney"]);
            return model;
        }

        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select * from Salesman");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by ID");
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select count(1) from Salesman");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) of the salesmen matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // The order clause is used untrimmed. When it is missing or blank, rows are numbered
            // by descending ID.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby);
            strSql.Append(") AS Row, T.* from Salesman T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // Both bounds are 1-based and inclusive, so startIndex 1 with endIndex 20 returns the
            // first twenty numbered rows.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Values are assigned by array position, so the declaration order here and the index order
        /// below must stay in step. RmMoney is declared as a decimal with precision 18 and scale 2.
        /// </summary>
        private static SqlParameter[] Parameters(Model.Salesman model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@UserName", SqlDbType.NVarChar, 50),
                new SqlParameter("@Mobile", SqlDbType.NVarChar, 50),
                new SqlParameter("@Address", SqlDbType.NVarChar, 200),
                new SqlParameter("@RmMoney", SqlDbType.Decimal) { Precision = 18, Scale = 2 },
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.UserName;
            parameters[1].Value = model.Mobile;
            parameters[2].Value = model.Address;
            parameters[3].Value = model.RmMoney;
            parameters[4].Value = model.ID;
            return parameters;
        }
    }
}
