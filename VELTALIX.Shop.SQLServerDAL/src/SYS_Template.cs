/*
 * Maps the SYS_Template table to Model.SYS_Template for insert, update, delete and lookup. Every
 * value goes to DbHelperSQL as a typed SqlParameter, except the where clause of GetList and the id
 * list of DeleteList, which are spliced into the SQL text. Add and Update each spell out the same
 * column list, so a new column has to go into both statements, both parameter arrays and
 * DataRowToModel. GetModel reads through DataRowToModel, which copies only the columns that are
 * not null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 SYS_Template: table SYS_Template.
    /// </summary>
    public class SYS_Template : ISYS_Template
    {
        /// <summary>
        /// Adds a row and returns its new T_ID (0 when nothing was added).
        /// </summary>
        public int Add(Model.SYS_Template model)
        {
            // The trailing select @@IDENTITY runs in the same batch and returns the last identity
            // value generated in the session, which after this insert is normally the new T_ID.
            // T_ID is left out of the column list because the database assigns it.
            string strSql = "insert into SYS_Template("
                + "T_PageType,T_PageTypeCN,T_Note,T_PageNo,T_Body,CommMemo,CommFlag,CommVet"
                + ") values ("
                + "@T_PageType,@T_PageTypeCN,@T_Note,@T_PageNo,@T_Body,@CommMemo,@CommFlag,@CommVet"
                + ");select @@IDENTITY";
            // Values are bound by parameter name, so this array's order need not follow the column
            // order in the SQL text.
            SqlParameter[] parameters =
            {
                new SqlParameter("@T_PageType", SqlDbType.Int, 4) { Value = model.T_PageType },
                new SqlParameter("@T_PageTypeCN", SqlDbType.NVarChar, 50) { Value = model.T_PageTypeCN },
                new SqlParameter("@T_Note", SqlDbType.NVarChar, 500) { Value = model.T_Note },
                new SqlParameter("@T_PageNo", SqlDbType.Int, 4) { Value = model.T_PageNo },
                new SqlParameter("@T_Body", SqlDbType.NText) { Value = model.T_Body },
                new SqlParameter("@CommMemo", SqlDbType.NVarChar, 500) { Value = model.CommMemo },
                new SqlParameter("@CommFlag", SqlDbType.Int, 4) { Value = model.CommFlag },
                new SqlParameter("@CommVet", SqlDbType.NVarChar, 50) { Value = model.CommVet }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // A null result from GetSingle becomes 0. Otherwise the identity, which SQL Server
            // returns as a numeric value, is converted to int, so 42.0 gives 42.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's T_ID; true when a row changed.
        /// </summary>
        public bool Update(Model.SYS_Template model)
        {
            // Every column except T_ID is overwritten. Callers should load the row with GetModel
            // and change only the fields they mean to, or the unchanged fields take whatever the
            // model holds.
            string strSql = "update SYS_Template set "
                + "T_PageType=@T_PageType,T_PageTypeCN=@T_PageTypeCN,T_Note=@T_Note,T_PageNo=@T_PageNo,T_Body=@T_Body,"
                + "CommMemo=@CommMemo,CommFlag=@CommFlag,CommVet=@CommVet"
                + " where T_ID=@T_ID";
            SqlParameter[] parameters =
            {
                new SqlParameter("@T_PageType", SqlDbType.Int, 4) { Value = model.T_PageType },
                new SqlParameter("@T_PageTypeCN", SqlDbType.NVarChar, 50) { Value = model.T_PageTypeCN },
                new SqlParameter("@T_Note", SqlDbType.NVarChar, 500) { Value = model.T_Note },
                new SqlParameter("@T_PageNo", SqlDbType.Int, 4) { Value = model.T_PageNo },
                new SqlParameter("@T_Body", SqlDbType.NText) { Value = model.T_Body },
                new SqlParameter("@CommMemo", SqlDbType.NVarChar, 500) { Value = model.CommMemo },
                new SqlParameter("@CommFlag", SqlDbType.Int, 4) { Value = model.CommFlag },
                new SqlParameter("@CommVet", SqlDbType.NVarChar, 50) { Value = model.CommVet },
                new SqlParameter("@T_ID", SqlDbType.Int, 4) { Value = model.T_ID }
            };
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this T_ID; true when a row was deleted.
        /// </summary>
        public bool Delete(int T_ID)
        {
            string strSql = "delete from SYS_Template where T_ID=@T_ID";
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@T_ID", SqlDbType.Int, 4) { Value = T_ID }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose T_ID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is placed into the SQL text as it stands, so "3,7,9" gives where T_ID in
            // (3,7,9). It must already be a comma-separated list of numbers.
            return DbHelperSQL.ExecuteSql("delete from SYS_Template where T_ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this T_ID, or null.
        /// </summary>
        public Model.SYS_Template GetModel(int T_ID)
        {
            string strSql = "select top 1 * from SYS_Template where T_ID=@T_ID";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@T_ID", SqlDbType.Int, 4) { Value = T_ID });
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by T_ID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from SYS_Template";
            // A null, empty or whitespace-only filter returns the whole table.
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by T_ID");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.SYS_Template DataRowToModel(DataRow row)
        {
            Model.SYS_Template model = new Model.SYS_Template();
            // Each column is copied only when it is not DBNull. A null column leaves that property
            // at the model's default, instead of making Convert throw or storing an empty string.
            if (row["T_ID"] != DBNull.Value) model.T_ID = Convert.ToInt32(row["T_ID"]);
            if (row["T_PageType"] != DBNull.Value) model.T_PageType = Convert.ToInt32(row["T_PageType"]);
            if (row["T_PageTypeCN"] != DBNull.Value) model.T_PageTypeCN = row["T_PageTypeCN"].ToString();
            if (row["T_Note"] != DBNull.Value) model.T_Note = row["T_Note"].ToString();
            if (row["T_PageNo"] != DBNull.Value) model.T_PageNo = Convert.ToInt32(row["T_PageNo"]);
            if (row["T_Body"] != DBNull.Value) model.T_Body = row["T_Body"].ToString();
            if (row["CommMemo"] != DBNull.Value) model.CommMemo = row["CommMemo"].ToString();
            if (row["CommFlag"] != DBNull.Value) model.CommFlag = Convert.ToInt32(row["CommFlag"]);
            if (row["CommVet"] != DBNull.Value) model.CommVet = row["CommVet"].ToString();
            return model;
        }
    }
}
