/*
 * Reads and writes rows of the DeliveryMode table through DbHelperSQL and maps them to and from
 * Model.DeliveryMode. Add, Update, Delete and GetModel pass their values as typed SqlParameters.
 * DeleteList and GetList paste their string argument into the SQL text as it is. GetModel sends
 * its row through DataRowToModel, while GetList returns the raw DataSet. The class keeps no state
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 DeliveryMode: table DeliveryMode.
    /// </summary>
    public class DeliveryMode : IDeliveryMode
    {
        /// <summary>
        /// Adds a row and returns its new Id (0 when nothing was added).
        /// </summary>
        public int Add(Model.DeliveryMode model)
        {
            // The insert and the select run as one batch, so the select returns the identity value
            // the insert just created. Id is left out of the column list because the database
            // assigns it.
            string strSql = "insert into DeliveryMode("
                + "DistributionName,DistributionDescription,InsuredCosts,IsCOD,Author,Version,IsInstallation"
                + ") values ("
                + "@DistributionName,@DistributionDescription,@InsuredCosts,@IsCOD,@Author,@Version,@IsInstallation"
                + ");select @@IDENTITY";
            SqlParameter[] parameters =
            {
                new SqlParameter("@DistributionName", SqlDbType.NVarChar, 100) { Value = model.DistributionName },
                new SqlParameter("@DistributionDescription", SqlDbType.NText) { Value = model.DistributionDescription },
                new SqlParameter("@InsuredCosts", SqlDbType.Decimal, 9) { Value = model.InsuredCosts },
                new SqlParameter("@IsCOD", SqlDbType.Int, 4) { Value = model.IsCOD },
                new SqlParameter("@Author", SqlDbType.NVarChar, 50) { Value = model.Author },
                new SqlParameter("@Version", SqlDbType.NVarChar, 50) { Value = model.Version },
                new SqlParameter("@IsInstallation", SqlDbType.Int, 4) { Value = model.IsInstallation }
            };
            // @@IDENTITY comes back as a numeric value, so Convert.ToInt32 turns a result of 42
            // into 42. A null result becomes 0, which the summary treats as nothing added.
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's Id; true when a row changed.
        /// </summary>
        public bool Update(Model.DeliveryMode model)
        {
            string strSql = "update DeliveryMode set "
                + "DistributionName=@DistributionName,DistributionDescription=@DistributionDescription,"
                + "InsuredCosts=@InsuredCosts,IsCOD=@IsCOD,Author=@Author,Version=@Version,"
                + "IsInstallation=@IsInstallation"
                + " where Id=@Id";
            // SqlClient binds parameters by name, so @Id can come last even though the SQL uses it
            // only in the where clause.
            SqlParameter[] parameters =
            {
                new SqlParameter("@DistributionName", SqlDbType.NVarChar, 100) { Value = model.DistributionName },
                new SqlParameter("@DistributionDescription", SqlDbType.NText) { Value = model.DistributionDescription },
                new SqlParameter("@InsuredCosts", SqlDbType.Decimal, 9) { Value = model.InsuredCosts },
                new SqlParameter("@IsCOD", SqlDbType.Int, 4) { Value = model.IsCOD },
                new SqlParameter("@Author", SqlDbType.NVarChar, 50) { Value = model.Author },
                new SqlParameter("@Version", SqlDbType.NVarChar, 50) { Value = model.Version },
                new SqlParameter("@IsInstallation", SqlDbType.Int, 4) { Value = model.IsInstallation },
                new SqlParameter("@Id", SqlDbType.Int, 4) { Value = model.Id }
            };
            // ExecuteSql gives the count of affected rows. An Id with no row gives 0 and so false.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this Id; true when a row was deleted.
        /// </summary>
        public bool Delete(int Id)
        {
            string strSql = "delete from DeliveryMode where Id=@Id";
            // The return value is false when no row had this Id.
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@Id", SqlDbType.Int, 4) { Value = Id }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose Id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist becomes the body of the IN list and must hold at least one id. For example,
            // "3,7" gives "where Id in (3,7)".
            return DbHelperSQL.ExecuteSql("delete from DeliveryMode where Id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this Id, or null.
        /// </summary>
        public Model.DeliveryMode GetModel(int Id)
        {
            string strSql = "select top 1 * from DeliveryMode where Id=@Id";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@Id", SqlDbType.Int, 4) { Value = Id });
            // Tables[0] holds the query result. When no row has this Id, the table is empty and
            // the method returns null.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by Id.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from DeliveryMode";
            // A null, empty or whitespace-only strWhere adds no where clause, so every row is
            // returned.
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            // The order by is appended after the condition, so strWhere must be a bare condition
            // with no order by of its own.
            return DbHelperSQL.Query(strSql + " order by Id");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.DeliveryMode DataRowToModel(DataRow row)
        {
            Model.DeliveryMode model = new Model.DeliveryMode();
            // A NULL column is skipped and leaves the property at the value a new
            // Model.DeliveryMode has. For example, a NULL InsuredCosts keeps its default rather
            // than failing in Convert.
            if (row["Id"] != DBNull.Value) model.Id = Convert.ToInt32(row["Id"]);
            if (row["DistributionName"] != DBNull.Value) model.DistributionName = row["DistributionName"].ToString();
            if (row["DistributionDescription"] != DBNull.Value) model.DistributionDescription = row["DistributionDescription"].ToString();
            if (row["InsuredCosts"] != DBNull.Value) model.InsuredCosts = Convert.ToDecimal(row["InsuredCosts"]);
            if (row["IsCOD"] != DBNull.Value) model.IsCOD = Convert.ToInt32(row["IsCOD"]);
            if (row["Author"] != DBNull.Value) model.Author = row["Author"].ToString();
            if (row["Version"] != DBNull.Value) model.Version = row["Version"].ToString();
            if (row["IsInstallation"] != DBNull.Value) model.IsInstallation = Convert.ToInt32(row["IsInstallation"]);
            return model;
        }
    }
}
