using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 AreaDetailCN: table AreaDetailCN.
    /// </summary>
    public class AreaDetailCN : IAreaDetailCN
    {
        /// <summary>
        /// Adds a row and returns the number of rows added.
        /// </summary>
        public int Add(Model.AreaDetailCN model)
        {
            string strSql = "insert into AreaDetailCN("
                + "AreaCode,AreaName,ParentCode,QuickCode"
                + ") values ("
                + "@AreaCode,@AreaName,@ParentCode,@QuickCode"
                + ")";
            SqlParameter[] parameters =
            {
                new SqlParameter("@AreaCode", SqlDbType.NVarChar, 20) { Value = model.AreaCode },
                new SqlParameter("@AreaName", SqlDbType.NVarChar, 100) { Value = model.AreaName },
                new SqlParameter("@ParentCode", SqlDbType.NVarChar, 20) { Value = model.ParentCode },
                new SqlParameter("@QuickCode", SqlDbType.NVarChar, 20) { Value = model.QuickCode }
            };
            return DbHelperSQL.ExecuteSql(strSql, parameters);
        }

        /// <summary>
        /// Updates the row GetModel() returns (the first by AreaCode), as the Modify page edits that row; true when a row changed.
        /// </summary>
        public bool Update(Model.AreaDetailCN model)
        {
            string strSql = "update AreaDetailCN set "
                + "AreaCode=@AreaCode,AreaName=@AreaName,ParentCode=@ParentCode,QuickCode=@QuickCode"
                + " where AreaCode=(select min(AreaCode) from AreaDetailCN)";
            SqlParameter[] parameters =
            {
                new SqlParameter("@AreaCode", SqlDbType.NVarChar, 20) { Value = model.AreaCode },
                new SqlParameter("@AreaName", SqlDbType.NVarChar, 100) { Value = model.AreaName },
                new SqlParameter("@ParentCode", SqlDbType.NVarChar, 20) { Value = model.ParentCode },
                new SqlParameter("@QuickCode", SqlDbType.NVarChar, 20) { Value = model.QuickCode }
            };
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// The first row by AreaCode (the table has no key, so the pages edit and show that row), or null.
        /// </summary>
        public Model.AreaDetailCN GetModel()
        {
            DataSet ds = DbHelperSQL.Query("select top 1 * from AreaDetailCN order by AreaCode");
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by AreaCode.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from AreaDetailCN";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by AreaCode");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.AreaDetailCN DataRowToModel(DataRow row)
        {
            Model.AreaDetailCN model = new Model.AreaDetailCN();
            if (row["AreaCode"] != DBNull.Value) model.AreaCode = row["AreaCode"].ToString();
            if (row["AreaName"] != DBNull.Value) model.AreaName = row["AreaName"].ToString();
            if (row["ParentCode"] != DBNull.Value) model.ParentCode = row["ParentCode"].ToString();
            if (row["QuickCode"] != DBNull.Value) model.QuickCode = row["QuickCode"].ToString();
            return model;
        }
    }
}
