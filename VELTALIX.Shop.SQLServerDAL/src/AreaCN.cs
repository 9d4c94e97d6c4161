/*
 * Reads and writes the AreaCN table through DbHelperSQL. Add and Update bind the same eight column
 * parameters, and Update adds @AreaID for its where clause. Delete and GetModel address one row by
 * AreaID, DeleteList addresses a list of ids, and GetList takes caller-written condition text.
 * GetModel hands its single row to DataRowToModel, which copies each non-null column into a new
 * model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 AreaCN: table AreaCN.
    /// </summary>
    public class AreaCN : IAreaCN
    {
        /// <summary>
        /// Adds a row and returns its new AreaID (0 when nothing was added).
        /// </summary>
        public int Add(Model.AreaCN model)
        {
            // The insert and "select @@IDENTITY" run as one batch, so the scalar GetSingle returns
            // is the identity value the insert generated.
            string strSql = "insert into AreaCN("
                + "ParentID,AreaState,AreaStateAB,AreaCity,AreaCode,AreaSpellCN,zm_code,AreaRecommend"
                + ") values ("
                + "@ParentID,@AreaState,@AreaStateAB,@AreaCity,@AreaCode,@AreaSpellCN,@zm_code,@AreaRecommend"
                + ");select @@IDENTITY";
            // Each parameter is matched to the SQL by its name, not by its position in this array.
            SqlParameter[] parameters =
            {
                new SqlParameter("@ParentID", SqlDbType.Int, 4) { Value = model.ParentID },
                new SqlParameter("@AreaState", SqlDbType.NVarChar, 50) { Value = model.AreaState },
                new SqlParameter("@AreaStateAB", SqlDbType.NVarChar, 20) { Value = model.AreaStateAB },
                new SqlParameter("@AreaCity", SqlDbType.NVarChar, 50) { Value = model.AreaCity },
                new SqlParameter("@AreaCode", SqlDbType.NVarChar, 20) { Value = model.AreaCode },
                new SqlParameter("@AreaSpellCN", SqlDbType.NVarChar, 100) { Value = model.AreaSpellCN },
                new SqlParameter("@zm_code", SqlDbType.NVarChar, 20) { Value = model.zm_code },
                new SqlParameter("@AreaRecommend", SqlDbType.Int, 4) { Value = model.AreaRecommend }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // A null scalar is reported as 0, which is the "nothing added" value callers check
            // for.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's AreaID; true when a row changed.
        /// </summary>
        public bool Update(Model.AreaCN model)
        {
            string strSql = "update AreaCN set "
                + "ParentID=@ParentID,AreaState=@AreaState,AreaStateAB=@AreaStateAB,AreaCity=@AreaCity,"
                + "AreaCode=@AreaCode,AreaSpellCN=@AreaSpellCN,zm_code=@zm_code,AreaRecommend=@AreaRecommend"
                + " where AreaID=@AreaID";
            SqlParameter[] parameters =
            {
                new SqlParameter("@ParentID", SqlDbType.Int, 4) { Value = model.ParentID },
                new SqlParameter("@AreaState", SqlDbType.NVarChar, 50) { Value = model.AreaState },
                new SqlParameter("@AreaStateAB", SqlDbType.NVarChar, 20) { Value = model.AreaStateAB },
                new SqlParameter("@AreaCity", SqlDbType.NVarChar, 50) { Value = model.AreaCity },
                new SqlParameter("@AreaCode", SqlDbType.NVarChar, 20) { Value = model.AreaCode },
                new SqlParameter("@AreaSpellCN", SqlDbType.NVarChar, 100) { Value = model.AreaSpellCN },
                new SqlParameter("@zm_code", SqlDbType.NVarChar, 20) { Value = model.zm_code },
                new SqlParameter("@AreaRecommend", SqlDbType.Int, 4) { Value = model.AreaRecommend },
                new SqlParameter("@AreaID", SqlDbType.Int, 4) { Value = model.AreaID }
            };
            // ExecuteSql's affected-row count is turned into a bool. It is 0, and so false, when
            // no row carries model.AreaID.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this AreaID; true when a row was deleted.
        /// </summary>
        public bool Delete(int AreaID)
        {
            string strSql = "delete from AreaCN where AreaID=@AreaID";
            // AreaID is bound as an int parameter. An id that does not exist affects 0 rows, so
            // the method returns false.
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@AreaID", SqlDbType.Int, 4) { Value = AreaID }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose AreaID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is placed inside IN (...) as written. For example, "3,7,9" gives "delete from
            // AreaCN where AreaID in (3,7,9)".
            return DbHelperSQL.ExecuteSql("delete from AreaCN where AreaID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this AreaID, or null.
        /// </summary>
        public Model.AreaCN GetModel(int AreaID)
        {
            string strSql = "select top 1 * from AreaCN where AreaID=@AreaID";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@AreaID", SqlDbType.Int, 4) { Value = AreaID });
            // An unknown AreaID yields an empty first table, and null is returned before Rows[0]
            // is read.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by AreaID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from AreaCN";
            // IsNullOrWhiteSpace treats null, "" and "   " alike, so each of them lists the whole
            // table.
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            // strWhere must hold only a condition, because "order by AreaID" is appended directly
            // after it.
            return DbHelperSQL.Query(strSql + " order by AreaID");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.AreaCN DataRowToModel(DataRow row)
        {
            // Columns holding DBNull are skipped, so those properties keep the values a freshly
            // constructed Model.AreaCN has.
            Model.AreaCN model = new Model.AreaCN();
            if (row["AreaID"] != DBNull.Value) model.AreaID = Convert.ToInt32(row["AreaID"]);
            if (row["ParentID"] != DBNull.Value) model.ParentID = Convert.ToInt32(row["ParentID"]);
            if (row["AreaState"] != DBNull.Value) model.AreaState = row["AreaState"].ToString();
            if (row["AreaStateAB"] != DBNull.Value) model.AreaStateAB = row["AreaStateAB"].ToString();
            if (row["AreaCity"] != DBNull.Value) model.AreaCity = row["AreaCity"].ToString();
            if (row["AreaCode"] != DBNull.Value) model.AreaCode = row["AreaCode"].ToString();
            if (row["AreaSpellCN"] != DBNull.Value) model.AreaSpellCN = row["AreaSpellCN"].ToString();
            if (row["zm_code"] != DBNull.Value) model.zm_code = row["zm_code"].ToString();
            if (row["AreaRecommend"] != DBNull.Value) model.AreaRecommend = Convert.ToInt32(row["AreaRecommend"]);
            return model;
        }
    }
}
