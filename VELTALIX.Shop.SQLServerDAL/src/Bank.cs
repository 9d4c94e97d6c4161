/*
 * Reads and writes the Bank table. Add and Update bind the editable columns and Id through the
 * shared static Parameters. The two GetModel overloads look a bank up by Id or by SysName, and
 * both pass their DataSet to FirstModel, which maps one row with DataRowToModel. GetList,
 * GetRecordCount and GetListByPage take raw condition text. GetList sorts by SortNum descending
 * and then by Id, while GetListByPage defaults to the highest Id first.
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
    /// 数据访问类 Bank
    /// </summary>
    public class Bank : IBank
    {
        public int Add(Model.Bank model)
        {
            // The insert and "select @@IDENTITY" run as one batch, so the scalar is the new Id. A
            // null scalar makes Add return 0.
            string sql = "insert into Bank(BankName,Code,SysName,DailyLimit,SingleLimit,SortNum,Note,Logo,HomePage,IsEnable) values (@BankName,@Code,@SysName,@DailyLimit,@SingleLimit,@SortNum,@Note,@Logo,@HomePage,@IsEnable);select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(sql, Parameters(model));
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update(Model.Bank model)
        {
            // Overwrites all ten columns of the row whose Id equals model.Id. The method returns
            // true only when a row was affected.
            string sql = "update Bank set BankName=@BankName,Code=@Code,SysName=@SysName,DailyLimit=@DailyLimit,SingleLimit=@SingleLimit,SortNum=@SortNum,Note=@Note,Logo=@Logo,HomePage=@HomePage,IsEnable=@IsEnable where Id=@Id";
            return DbHelperSQL.ExecuteSql(sql, Parameters(model)) > 0;
        }

        public bool DeleteList(string Idlist)
        {
            // Idlist is a comma-separated list of Ids placed inside IN (...). For example, "2,5"
            // deletes banks 2 and 5, and the method returns true if at least one was removed.
            return DbHelperSQL.ExecuteSql("delete from Bank where Id in (" + Idlist + ")") > 0;
        }

        /// <summary>
        /// The bank with this Id, or null.
        /// </summary>
        public Model.Bank GetModel(int Id)
        {
            // Id is bound as an int parameter. FirstModel turns an empty result into null.
            SqlParameter p = new SqlParameter("@Id", SqlDbType.Int, 4);
            p.Value = Id;
            return FirstModel(DbHelperSQL.Query("select top 1 * from Bank where Id=@Id", p));
        }

        /// <summary>
        /// The bank with this SysName (the bank code the 99bill chooser passes as "bank"), or null.
        /// </summary>
        public Model.Bank GetModel(string sysName)
        {
            SqlParameter p = new SqlParameter("@SysName", SqlDbType.NVarChar, 50);
            p.Value = sysName;
            // SysName is compared as an nvarchar(50) parameter, and "top 1" keeps a single row
            // even if several banks share the name.
            return FirstModel(DbHelperSQL.Query("select top 1 * from Bank where SysName=@SysName", p));
        }

        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select * from Bank");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // A higher SortNum comes first, and ties fall back to ascending Id. For example,
            // SortNum 9 precedes SortNum 3, and at equal SortNum Id 4 precedes Id 7.
            strSql.Append(" order by SortNum desc,Id");
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere)
        {
            // Counts the banks matching strWhere. A null or blank condition counts them all.
            StringBuilder strSql = new StringBuilder("select count(1) from Bank");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            // A null scalar is reported as 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) of the banks matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // The where text is checked with Trim, but a supplied orderby is inserted untrimmed. A
            // blank orderby falls back to "T.Id desc". Columns may be named bare or as T.col,
            // because the inner select reads Bank as T.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.Id desc" : orderby);
            strSql.Append(") AS Row, T.* from Bank T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // startIndex 1 and endIndex 10 return the first ten numbered rows. The outer order by
            // keeps them in Row order.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        private static SqlParameter[] Parameters(Model.Bank model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@BankName", SqlDbType.NVarChar, 50),
                new SqlParameter("@Code", SqlDbType.NVarChar, 50),
                new SqlParameter("@SysName", SqlDbType.NVarChar, 50),
                new SqlParameter("@DailyLimit", SqlDbType.Decimal) { Precision = 18, Scale = 2 },
                new SqlParameter("@SingleLimit", SqlDbType.Decimal) { Precision = 18, Scale = 2 },
                new SqlParameter("@SortNum", SqlDbType.Int, 4),
                new SqlParameter("@Note", SqlDbType.NVarChar, 500),
                new SqlParameter("@Logo", SqlDbType.NVarChar, 200),
                new SqlParameter("@HomePage", SqlDbType.NVarChar, 200),
                new SqlParameter("@IsEnable", SqlDbType.Bit),
                new SqlParameter("@Id", SqlDbType.Int, 4)};
            // Values are assigned by index, so this order must follow the parameter order in the
            // array above.
            parameters[0].Value = model.BankName;
            parameters[1].Value = model.Code;
            parameters[2].Value = model.SysName;
            parameters[3].Value = model.DailyLimit;
            parameters[4].Value = model.SingleLimit;
            parameters[5].Value = model.SortNum;
            parameters[6].Value = model.Note;
            parameters[7].Value = model.Logo;
            parameters[8].Value = model.HomePage;
            parameters[9].Value = model.IsEnable;
            parameters[10].Value = model.Id;
            return parameters;
        }

        /// <summary>
        /// Shared by both GetModel overloads. An empty first table gives null; otherwise only row 0
        /// is mapped.
        /// </summary>
        private Model.Bank FirstModel(DataSet ds)
        {
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        private Model.Bank DataRowToModel(DataRow row)
        {
            Model.Bank model = new Model.Bank();
            if (row["Id"] != DBNull.Value) model.Id = Convert.ToInt32(row["Id"]);
            // BankName, Code, SysName, Note, Logo and HomePage are copied without a DBNull check,
            // so a null becomes an empty string through ToString. Numeric and bit columns keep the
            // model default when they are DBNull.
            model.BankName = row["BankName"].ToString();
            model.Code = row["Code"].ToString();
            model.SysName = row["SysName"].ToString();
            if (row["DailyLimit"] != DBNull.Value) model.DailyLimit = Convert.ToDecimal(row["DailyLimit"]);
            if (row["SingleLimit"] != DBNull.Value) model.SingleLimit = Convert.ToDecimal(row["SingleLimit"]);
            if (row["SortNum"] != DBNull.Value) model.SortNum = Convert.ToInt32(row["SortNum"]);
            model.Note = row["Note"].ToString();
            model.Logo = row["Logo"].ToString();
            model.HomePage = row["HomePage"].ToString();
            if (row["IsEnable"] != DBNull.Value) model.IsEnable = Convert.ToBoolean(row["IsEnable"]);
            return model;
        }
    }
}
