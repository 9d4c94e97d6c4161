using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 ProductUnit: table ProductUnit.
    /// </summary>
    public class ProductUnit : IProductUnit
    {
        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductUnit model)
        {
            string strSql = "insert into ProductUnit("
                + "name,sort"
                + ") values ("
                + "@name,@sort"
                + ");select @@IDENTITY";
            SqlParameter[] parameters =
            {
                new SqlParameter("@name", SqlDbType.NVarChar, 50) { Value = model.name },
                new SqlParameter("@sort", SqlDbType.Int, 4) { Value = model.sort }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        public bool Update(Model.ProductUnit model)
        {
            string strSql = "update ProductUnit set "
                + "name=@name,sort=@sort"
                + " where id=@id";
            SqlParameter[] parameters =
            {
                new SqlParameter("@name", SqlDbType.NVarChar, 50) { Value = model.name },
                new SqlParameter("@sort", SqlDbType.Int, 4) { Value = model.sort },
                new SqlParameter("@id", SqlDbType.Int, 4) { Value = model.id }
            };
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return DbHelperSQL.ExecuteSql("delete from ProductUnit where id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        public Model.ProductUnit GetModel(int id)
        {
            string strSql = "select top 1 * from ProductUnit where id=@id";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id });
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by sort asc,id asc.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from ProductUnit";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by sort asc,id asc");
        }

        /// <summary>
        /// The number of rows matching the where clause.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            string strSql = "select count(1) from ProductUnit";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, both included) of the matching rows, ordered by orderby (a column of the table, e.g. "sort asc") then by id.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            string order = string.IsNullOrWhiteSpace(orderby) ? "T.id desc" : "T." + orderby.Trim() + ", T.id asc";
            string strSql = "SELECT * FROM ( SELECT ROW_NUMBER() OVER (ORDER BY " + order + ") AS Row, T.* FROM ProductUnit T";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " WHERE " + strWhere;
            }
            strSql += " ) TT WHERE TT.Row BETWEEN " + startIndex + " AND " + endIndex + " ORDER BY TT.Row";
            return DbHelperSQL.Query(strSql);
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.ProductUnit DataRowToModel(DataRow row)
        {
            Model.ProductUnit model = new Model.ProductUnit();
            if (row["id"] != DBNull.Value) model.id = Convert.ToInt32(row["id"]);
            if (row["name"] != DBNull.Value) model.name = row["name"].ToString();
            if (row["sort"] != DBNull.Value) model.sort = Convert.ToInt32(row["sort"]);
            return model;
        }
    }
}
