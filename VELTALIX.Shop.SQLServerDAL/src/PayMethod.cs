/*
 * Stores and reads payment method rows. Each row holds a display name, a system name, account and
 * key fields, three URLs, a charset and an enabled flag. Add and Update share the array built by
 * Parameters, so both bind the same eleven parameters in one fixed order; the insert text simply
 * does not reference @ID. GetModel maps one row by hand. GetRecordCount and GetListByPage give a
 * count and one numbered page, and both take a raw where clause.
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
    /// 数据访问类 PayMethod
    /// </summary>
    public class PayMethod : IPayMethod
    {
        public int Add(Model.PayMethod model)
        {
            string sql = "insert into PayMethod(Pname,SysName,UID,Account,CertKey,ServerURL,ReturnURL,NotifyURL,Charset,IsEnable) values (@Pname,@SysName,@UID,@Account,@CertKey,@ServerURL,@ReturnURL,@NotifyURL,@Charset,@IsEnable);select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(sql, Parameters(model));
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rewrites every column of the row whose ID equals model.ID. Returns false when no row has
        /// that ID.
        /// </summary>
        public bool Update(Model.PayMethod model)
        {
            string sql = "update PayMethod set Pname=@Pname,SysName=@SysName,UID=@UID,Account=@Account,CertKey=@CertKey,ServerURL=@ServerURL,ReturnURL=@ReturnURL,NotifyURL=@NotifyURL,Charset=@Charset,IsEnable=@IsEnable where ID=@ID";
            return DbHelperSQL.ExecuteSql(sql, Parameters(model)) > 0;
        }

        /// <summary>
        /// The payment method with this ID, or null.
        /// </summary>
        public Model.PayMethod GetModel(int ID)
        {
            SqlParameter p = new SqlParameter("@ID", SqlDbType.Int, 4);
            p.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from PayMethod where ID=@ID", p);
            // An unknown ID gives null instead of a partly filled model.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.PayMethod model = new Model.PayMethod();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            // String columns go through ToString, so a DBNull comes back as an empty string rather
            // than null. Only ID and IsEnable are checked for DBNull first.
            model.Pname = row["Pname"].ToString();
            model.SysName = row["SysName"].ToString();
            model.UID = row["UID"].ToString();
            model.Account = row["Account"].ToString();
            model.CertKey = row["CertKey"].ToString();
            model.ServerURL = row["ServerURL"].ToString();
            model.ReturnURL = row["ReturnURL"].ToString();
            model.NotifyURL = row["NotifyURL"].ToString();
            model.Charset = row["Charset"].ToString();
            if (row["IsEnable"] != DBNull.Value) model.IsEnable = Convert.ToBoolean(row["IsEnable"]);
            return model;
        }

        /// <summary>
        /// The ID of the payment method whose system name (SysName, e.g. "KQ" for 99bill) is given; 0 when none.
        /// </summary>
        public int GetPayMethodIDByName(string sysName)
        {
            SqlParameter p = new SqlParameter("@SysName", SqlDbType.NVarChar, 50);
            p.Value = sysName;
            // When several rows share a SysName, order by ID makes the lowest ID win. No match
            // gives 0.
            object obj = DbHelperSQL.GetSingle("select top 1 ID from PayMethod where SysName=@SysName order by ID", p);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select count(1) from PayMethod");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Counts every row when strWhere is null or blank. A null scalar becomes 0.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) of the payment methods matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // A blank orderby falls back to T.ID desc. A non-blank one is used as given, for
            // example "T.Pname asc".
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby);
            strSql.Append(") AS Row, T.* from PayMethod T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // The page keeps rows startIndex through endIndex of that numbering. With 1 and 10,
            // the first ten rows come back, sorted by Row.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Fills eleven parameters in the order the SQL names them. Each call builds a new array,
        /// since a SqlParameter cannot belong to two commands' parameter collections at once.
        /// </summary>
        private static SqlParameter[] Parameters(Model.PayMethod model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@Pname", SqlDbType.NVarChar, 50),
                new SqlParameter("@SysName", SqlDbType.NVarChar, 50),
                new SqlParameter("@UID", SqlDbType.NVarChar, 100),
                new SqlParameter("@Account", SqlDbType.NVarChar, 100),
                new SqlParameter("@CertKey", SqlDbType.NVarChar, 500),
                new SqlParameter("@ServerURL", SqlDbType.NVarChar, 500),
                new SqlParameter("@ReturnURL", SqlDbType.NVarChar, 500),
                new SqlParameter("@NotifyURL", SqlDbType.NVarChar, 500),
                new SqlParameter("@Charset", SqlDbType.NVarChar, 20),
                new SqlParameter("@IsEnable", SqlDbType.Bit),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.Pname;
            parameters[1].Value = model.SysName;
            parameters[2].Value = model.UID;
            parameters[3].Value = model.Account;
            parameters[4].Value = model.CertKey;
            parameters[5].Value = model.ServerURL;
            parameters[6].Value = model.ReturnURL;
            parameters[7].Value = model.NotifyURL;
            parameters[8].Value = model.Charset;
            // IsEnable binds as a Bit, so true and false are sent as 1 and 0.
            parameters[9].Value = model.IsEnable;
            parameters[10].Value = model.ID;
            return parameters;
        }
    }
}
