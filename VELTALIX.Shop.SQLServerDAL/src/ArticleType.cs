using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 ArticleType: table ArticleType.
    /// </summary>
    public class ArticleType : IArticleType
    {
        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        public int Add(Model.ArticleType model)
        {
            string strSql = "insert into ArticleType("
                + "TypeName,ParentID"
                + ") values ("
                + "@TypeName,@ParentID"
                + ");select @@IDENTITY";
            SqlParameter[] parameters =
            {
                new SqlParameter("@TypeName", SqlDbType.NVarChar, 50) { Value = model.TypeName },
                new SqlParameter("@ParentID", SqlDbType.Int, 4) { Value = model.ParentID }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's ID; true when a row changed.
        /// </summary>
        public bool Update(Model.ArticleType model)
        {
            string strSql = "update ArticleType set "
                + "TypeName=@TypeName,ParentID=@ParentID"
                + " where ID=@ID";
            SqlParameter[] parameters =
            {
                new SqlParameter("@TypeName", SqlDbType.NVarChar, 50) { Value = model.TypeName },
                new SqlParameter("@ParentID", SqlDbType.Int, 4) { Value = model.ParentID },
                new SqlParameter("@ID", SqlDbType.Int, 4) { Value = model.ID }
            };
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this ID; true when a row was deleted.
        /// </summary>
        public bool Delete(int ID)
        {
            string strSql = "delete from ArticleType where ID=@ID";
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@ID", SqlDbType.Int, 4) { Value = ID }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose ID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return DbHelperSQL.ExecuteSql("delete from ArticleType where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this ID, or null.
        /// </summary>
        public Model.ArticleType GetModel(int ID)
        {
            string strSql = "select top 1 * from ArticleType where ID=@ID";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@ID", SqlDbType.Int, 4) { Value = ID });
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by ID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from ArticleType";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by ID");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.ArticleType DataRowToModel(DataRow row)
        {
            Model.ArticleType model = new Model.ArticleType();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["TypeName"] != DBNull.Value) model.TypeName = row["TypeName"].ToString();
            if (row["ParentID"] != DBNull.Value) model.ParentID = Convert.ToInt32(row["ParentID"]);
            return model;
        }
    }
}
