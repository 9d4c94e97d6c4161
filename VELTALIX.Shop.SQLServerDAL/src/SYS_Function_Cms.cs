/*
 * Provides create, read, update and delete operations on SYS_Function_Cms, keyed by the identity
 * column CommID. Add and Update bind the ten data columns as parameters set inline from the model,
 * and Delete and GetModel bind only the key. DeleteList and GetList place caller text directly
 * into the statement. GetModel passes its row to DataRowToModel, which skips NULL columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 SYS_Function_Cms: table SYS_Function_Cms.
    /// </summary>
    public class SYS_Function_Cms : ISYS_Function_Cms
    {
        /// <summary>
        /// Adds a row and returns its new CommID (0 when nothing was added).
        /// </summary>
        public int Add(Model.SYS_Function_Cms model)
        {
            // The insert ends with select @@IDENTITY, so one round trip both adds the row and
            // returns its CommID.
            string strSql = "insert into SYS_Function_Cms("
                + "FuncCode,FuncName,FuncURL,TemplateID,FuncStatus,FuncAD,FunOrder,CommMemo,CommFlag,CommVer"
                + ") values ("
                + "@FuncCode,@FuncName,@FuncURL,@TemplateID,@FuncStatus,@FuncAD,@FunOrder,@CommMemo,@CommFlag,@CommVer"
                + ");select @@IDENTITY";
            // Parameter names must match the @ placeholders in the statement, because SqlCommand
            // binds these by name, not by position.
            SqlParameter[] parameters =
            {
                new SqlParameter("@FuncCode", SqlDbType.NVarChar, 50) { Value = model.FuncCode },
                new SqlParameter("@FuncName", SqlDbType.NVarChar, 100) { Value = model.FuncName },
                new SqlParameter("@FuncURL", SqlDbType.NVarChar, 200) { Value = model.FuncURL },
                new SqlParameter("@TemplateID", SqlDbType.Int, 4) { Value = model.TemplateID },
                new SqlParameter("@FuncStatus", SqlDbType.Int, 4) { Value = model.FuncStatus },
                new SqlParameter("@FuncAD", SqlDbType.Int, 4) { Value = model.FuncAD },
                new SqlParameter("@FunOrder", SqlDbType.Int, 4) { Value = model.FunOrder },
                new SqlParameter("@CommMemo", SqlDbType.NVarChar, 500) { Value = model.CommMemo },
                new SqlParameter("@CommFlag", SqlDbType.Int, 4) { Value = model.CommFlag },
                new SqlParameter("@CommVer", SqlDbType.NVarChar, 50) { Value = model.CommVer }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // A missing scalar is reported as 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's CommID; true when a row changed.
        /// </summary>
        public bool Update(Model.SYS_Function_Cms model)
        {
            // Every data column is overwritten from the model, so any property the caller left
            // unset is written with the model's current value.
            string strSql = "update SYS_Function_Cms set "
                + "FuncCode=@FuncCode,FuncName=@FuncName,FuncURL=@FuncURL,TemplateID=@TemplateID,"
                + "FuncStatus=@FuncStatus,FuncAD=@FuncAD,FunOrder=@FunOrder,CommMemo=@CommMemo,CommFlag=@CommFlag,"
                + "CommVer=@CommVer"
                + " where CommID=@CommID";
            SqlParameter[] parameters =
            {
                new SqlParameter("@FuncCode", SqlDbType.NVarChar, 50) { Value = model.FuncCode },
                new SqlParameter("@FuncName", SqlDbType.NVarChar, 100) { Value = model.FuncName },
                new SqlParameter("@FuncURL", SqlDbType.NVarChar, 200) { Value = model.FuncURL },
                new SqlParameter("@TemplateID", SqlDbType.Int, 4) { Value = model.TemplateID },
                new SqlParameter("@FuncStatus", SqlDbType.Int, 4) { Value = model.FuncStatus },
                new SqlParameter("@FuncAD", SqlDbType.Int, 4) { Value = model.FuncAD },
                new SqlParameter("@FunOrder", SqlDbType.Int, 4) { Value = model.FunOrder },
                new SqlParameter("@CommMemo", SqlDbType.NVarChar, 500) { Value = model.CommMemo },
                new SqlParameter("@CommFlag", SqlDbType.Int, 4) { Value = model.CommFlag },
                new SqlParameter("@CommVer", SqlDbType.NVarChar, 50) { Value = model.CommVer },
                new SqlParameter("@CommID", SqlDbType.Int, 4) { Value = model.CommID }
            };
            // ExecuteSql returns the affected row count; 0 means no row has this CommID.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this CommID; true when a row was deleted.
        /// </summary>
        public bool Delete(int CommID)
        {
            string strSql = "delete from SYS_Function_Cms where CommID=@CommID";
            // The key is bound as a parameter, and the result is true when that row existed.
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@CommID", SqlDbType.Int, 4) { Value = CommID }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose CommID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist goes inside IN (...) verbatim, so "4,7" deletes CommID 4 and 7.
            return DbHelperSQL.ExecuteSql("delete from SYS_Function_Cms where CommID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this CommID, or null.
        /// </summary>
        public Model.SYS_Function_Cms GetModel(int CommID)
        {
            string strSql = "select top 1 * from SYS_Function_Cms where CommID=@CommID";
            // Filtering on the key with top 1 returns zero or one row.
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@CommID", SqlDbType.Int, 4) { Value = CommID });
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by CommID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from SYS_Function_Cms";
            // A null, empty or all-whitespace where string returns the whole table.
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            // Rows come back in ascending CommID order.
            return DbHelperSQL.Query(strSql + " order by CommID");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.SYS_Function_Cms DataRowToModel(DataRow row)
        {
            // String and numeric columns alike are skipped when NULL, so text properties keep the
            // new model's values instead of becoming empty strings.
            Model.SYS_Function_Cms model = new Model.SYS_Function_Cms();
            if (row["CommID"] != DBNull.Value) model.CommID = Convert.ToInt32(row["CommID"]);
            if (row["FuncCode"] != DBNull.Value) model.FuncCode = row["FuncCode"].ToString();
            if (row["FuncName"] != DBNull.Value) model.FuncName = row["FuncName"].ToString();
            if (row["FuncURL"] != DBNull.Value) model.FuncURL = row["FuncURL"].ToString();
            if (row["TemplateID"] != DBNull.Value) model.TemplateID = Convert.ToInt32(row["TemplateID"]);
            if (row["FuncStatus"] != DBNull.Value) model.FuncStatus = Convert.ToInt32(row["FuncStatus"]);
            if (row["FuncAD"] != DBNull.Value) model.FuncAD = Convert.ToInt32(row["FuncAD"]);
            if (row["FunOrder"] != DBNull.Value) model.FunOrder = Convert.ToInt32(row["FunOrder"]);
            if (row["CommMemo"] != DBNull.Value) model.CommMemo = row["CommMemo"].ToString();
            if (row["CommFlag"] != DBNull.Value) model.CommFlag = Convert.ToInt32(row["CommFlag"]);
            if (row["CommVer"] != DBNull.Value) model.CommVer = row["CommVer"].ToString();
            return model;
        }
    }
}
