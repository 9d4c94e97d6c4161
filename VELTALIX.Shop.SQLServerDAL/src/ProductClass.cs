using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 ProductClass: table ProductClass.
    /// </summary>
    public class ProductClass : IProductClass
    {
        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductClass model)
        {
            string strSql = "insert into ProductClass("
                + "name,fatherid,parentpath,sort,isrecommend,description"
                + ") values ("
                + "@name,@fatherid,@parentpath,@sort,@isrecommend,@description"
                + ");select @@IDENTITY";
            SqlParameter[] parameters =
            {
                new SqlParameter("@name", SqlDbType.NVarChar, 100) { Value = model.name },
                new SqlParameter("@fatherid", SqlDbType.Int, 4) { Value = model.fatherid },
                new SqlParameter("@parentpath", SqlDbType.NVarChar, 200) { Value = model.parentpath },
                new SqlParameter("@sort", SqlDbType.Int, 4) { Value = model.sort },
                new SqlParameter("@isrecommend", SqlDbType.Int, 4) { Value = model.isrecommend },
                new SqlParameter("@description", SqlDbType.NVarChar, 500) { Value = model.description }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's ID; true when a row changed.
        /// </summary>
        public bool Update(Model.ProductClass model)
        {
            string strSql = "update ProductClass set "
                + "name=@name,fatherid=@fatherid,parentpath=@parentpath,sort=@sort,isrecommend=@isrecommend,"
                + "description=@description"
                + " where ID=@ID";
            SqlParameter[] parameters =
            {
                new SqlParameter("@name", SqlDbType.NVarChar, 100) { Value = model.name },
                new SqlParameter("@fatherid", SqlDbType.Int, 4) { Value = model.fatherid },
                new SqlParameter("@parentpath", SqlDbType.NVarChar, 200) { Value = model.parentpath },
                new SqlParameter("@sort", SqlDbType.Int, 4) { Value = model.sort },
                new SqlParameter("@isrecommend", SqlDbType.Int, 4) { Value = model.isrecommend },
                new SqlParameter("@description", SqlDbType.NVarChar, 500) { Value = model.description },
                new SqlParameter("@ID", SqlDbType.Int, 4) { Value = model.ID }
            };
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the rows whose ID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return DbHelperSQL.ExecuteSql("delete from ProductClass where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this ID, or null.
        /// </summary>
        public Model.ProductClass GetModel(int ID)
        {
            string strSql = "select top 1 * from ProductClass where ID=@ID";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@ID", SqlDbType.Int, 4) { Value = ID });
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by sort asc,ID asc.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from ProductClass";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by sort asc,ID asc");
        }

        /// <summary>
        /// The number of rows matching the where clause.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            string strSql = "select count(1) from ProductClass";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, both included) of the matching rows, ordered by orderby (a column of the table, e.g. "sort asc") then by ID.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            string order = string.IsNullOrWhiteSpace(orderby) ? "T.ID desc" : "T." + orderby.Trim() + ", T.ID asc";
            string strSql = "SELECT * FROM ( SELECT ROW_NUMBER() OVER (ORDER BY " + order + ") AS Row, T.* FROM ProductClass T";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " WHERE " + strWhere;
            }
            strSql += " ) TT WHERE TT.Row BETWEEN " + startIndex + " AND " + endIndex + " ORDER BY TT.Row";
            return DbHelperSQL.Query(strSql);
        }

        /// <summary>
        /// The fatherid of the class with this ID (0 when there is none): for a level-2 class its type, for a level-3 class its level-2 class.
        /// </summary>
        public int GetFatherID(int ID)
        {
            object obj = DbHelperSQL.GetSingle("select fatherid from ProductClass where ID=@ID", new SqlParameter("@ID", SqlDbType.Int, 4) { Value = ID });
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.ProductClass DataRowToModel(DataRow row)
        {
            Model.ProductClass model = new Model.ProductClass();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["name"] != DBNull.Value) model.name = row["name"].ToString();
            if (row["fatherid"] != DBNull.Value) model.fatherid = Convert.ToInt32(row["fatherid"]);
            if (row["parentpath"] != DBNull.Value) model.parentpath = row["parentpath"].ToString();
            if (row["sort"] != DBNull.Value) model.sort = Convert.ToInt32(row["sort"]);
            if (row["isrecommend"] != DBNull.Value) model.isrecommend = Convert.ToInt32(row["isrecommend"]);
            if (row["description"] != DBNull.Value) model.description = row["description"].ToString();
            return model;
        }
    }
}
