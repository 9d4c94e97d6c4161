/*
 * Reads the Area table. GetModel fetches one row by its integer Code with a bound parameter and
 * maps it to a Model.Area. GetList returns the whole table, or the rows matching a caller-written
 * condition, ordered by Code.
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
    /// 数据访问类 Area: provinces, cities and districts keyed by Code.
    /// </summary>
    public class Area : IArea
    {
        /// <summary>
        /// The area with this Code, or null.
        /// </summary>
        public Model.Area GetModel(int code)
        {
            SqlParameter p = new SqlParameter("@Code", SqlDbType.Int, 4);
            p.Value = code;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Area where Code=@Code", p);
            // An unknown Code gives an empty first table, and returning null here keeps Rows[0]
            // from being read.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.Area model = new Model.Area();
            if (row["Code"] != DBNull.Value) model.Code = Convert.ToInt32(row["Code"]);
            // AreaName is copied without a DBNull check, so a null name becomes an empty string
            // through ToString. Code and ParentID keep the model's default instead.
            model.AreaName = row["AreaName"].ToString();
            if (row["ParentID"] != DBNull.Value) model.ParentID = Convert.ToInt32(row["ParentID"]);
            return model;
        }

        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select * from Area");
            // A null, empty or blank strWhere skips the clause. For example, "ParentID=0" gives
            // "select * from Area where ParentID=0 order by Code".
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by Code");
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
