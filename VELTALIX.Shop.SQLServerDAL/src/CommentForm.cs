using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 CommentForm: table CommentForm.
    /// </summary>
    public class CommentForm : ICommentForm
    {
        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        public int Add(Model.CommentForm model)
        {
            string strSql = "insert into CommentForm("
                + "filed,datavalue,[type],isrequire"
                + ") values ("
                + "@filed,@datavalue,@type,@isrequire"
                + ");select @@IDENTITY";
            SqlParameter[] parameters =
            {
                new SqlParameter("@filed", SqlDbType.NVarChar, 50) { Value = model.filed },
                new SqlParameter("@datavalue", SqlDbType.NVarChar, 500) { Value = model.datavalue },
                new SqlParameter("@type", SqlDbType.Int, 4) { Value = model.type },
                new SqlParameter("@isrequire", SqlDbType.Int, 4) { Value = model.isrequire }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        public bool Update(Model.CommentForm model)
        {
            string strSql = "update CommentForm set "
                + "filed=@filed,datavalue=@datavalue,[type]=@type,isrequire=@isrequire"
                + " where id=@id";
            SqlParameter[] parameters =
            {
                new SqlParameter("@filed", SqlDbType.NVarChar, 50) { Value = model.filed },
                new SqlParameter("@datavalue", SqlDbType.NVarChar, 500) { Value = model.datavalue },
                new SqlParameter("@type", SqlDbType.Int, 4) { Value = model.type },
                new SqlParameter("@isrequire", SqlDbType.Int, 4) { Value = model.isrequire },
                new SqlParameter("@id", SqlDbType.Int, 4) { Value = model.id }
            };
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this id; true when a row was deleted.
        /// </summary>
        public bool Delete(int id)
        {
            string strSql = "delete from CommentForm where id=@id";
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return DbHelperSQL.ExecuteSql("delete from CommentForm where id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        public Model.CommentForm GetModel(int id)
        {
            string strSql = "select top 1 * from CommentForm where id=@id";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id });
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by id.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from CommentForm";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by id");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.CommentForm DataRowToModel(DataRow row)
        {
            Model.CommentForm model = new Model.CommentForm();
            if (row["id"] != DBNull.Value) model.id = Convert.ToInt32(row["id"]);
            if (row["filed"] != DBNull.Value) model.filed = row["filed"].ToString();
            if (row["datavalue"] != DBNull.Value) model.datavalue = row["datavalue"].ToString();
            if (row["type"] != DBNull.Value) model.type = Convert.ToInt32(row["type"]);
            if (row["isrequire"] != DBNull.Value) model.isrequire = Convert.ToInt32(row["isrequire"]);
            return model;
        }
    }
}
