using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 CommentReply: table CommentReply.
    /// </summary>
    public class CommentReply : ICommentReply
    {
        /// <summary>
        /// Adds a row and returns its new rid (0 when nothing was added).
        /// </summary>
        public int Add(Model.CommentReply model)
        {
            string strSql = "insert into CommentReply("
                + "commentid,uid,content,replytime"
                + ") values ("
                + "@commentid,@uid,@content,@replytime"
                + ");select @@IDENTITY";
            SqlParameter[] parameters =
            {
                new SqlParameter("@commentid", SqlDbType.Int, 4) { Value = model.commentid },
                new SqlParameter("@uid", SqlDbType.Int, 4) { Value = model.uid },
                new SqlParameter("@content", SqlDbType.NText) { Value = model.content },
                new SqlParameter("@replytime", SqlDbType.DateTime) { Value = model.replytime }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's rid; true when a row changed.
        /// </summary>
        public bool Update(Model.CommentReply model)
        {
            string strSql = "update CommentReply set "
                + "commentid=@commentid,uid=@uid,content=@content,replytime=@replytime"
                + " where rid=@rid";
            SqlParameter[] parameters =
            {
                new SqlParameter("@commentid", SqlDbType.Int, 4) { Value = model.commentid },
                new SqlParameter("@uid", SqlDbType.Int, 4) { Value = model.uid },
                new SqlParameter("@content", SqlDbType.NText) { Value = model.content },
                new SqlParameter("@replytime", SqlDbType.DateTime) { Value = model.replytime },
                new SqlParameter("@rid", SqlDbType.Int, 4) { Value = model.rid }
            };
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this rid; true when a row was deleted.
        /// </summary>
        public bool Delete(int rid)
        {
            string strSql = "delete from CommentReply where rid=@rid";
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@rid", SqlDbType.Int, 4) { Value = rid }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose rid is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return DbHelperSQL.ExecuteSql("delete from CommentReply where rid in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this rid, or null.
        /// </summary>
        public Model.CommentReply GetModel(int rid)
        {
            string strSql = "select top 1 * from CommentReply where rid=@rid";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@rid", SqlDbType.Int, 4) { Value = rid });
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by rid.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from CommentReply";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by rid");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.CommentReply DataRowToModel(DataRow row)
        {
            Model.CommentReply model = new Model.CommentReply();
            if (row["rid"] != DBNull.Value) model.rid = Convert.ToInt32(row["rid"]);
            if (row["commentid"] != DBNull.Value) model.commentid = Convert.ToInt32(row["commentid"]);
            if (row["uid"] != DBNull.Value) model.uid = Convert.ToInt32(row["uid"]);
            if (row["content"] != DBNull.Value) model.content = row["content"].ToString();
            if (row["replytime"] != DBNull.Value) model.replytime = Convert.ToDateTime(row["replytime"]);
            return model;
        }
    }
}
