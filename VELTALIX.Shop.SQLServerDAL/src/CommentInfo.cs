/*
 * Reads and writes rows of the CommentInfo table through the shared DbHelperSQL helper, one SQL
 * statement per call, with no state kept between calls. Add and Update send every column except id
 * as typed parameters, and Add reads the new identity back in the same batch. Update, Delete and
 * GetModel address one row by id, while DeleteList and GetList put caller-supplied text directly
 * into the SQL. GetModel maps its single row into a Model.CommentInfo through DataRowToModel;
 * GetList returns the raw DataSet. Since each method builds its own statement, they can be called
 * in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 CommentInfo: table CommentInfo.
    /// </summary>
    public class CommentInfo : ICommentInfo
    {
        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        public int Add(Model.CommentInfo model)
        {
            // id is not in the column list. The insert and select @@IDENTITY run as one batch, so
            // GetSingle receives the last identity value produced in the session as the batch's
            // scalar result.
            string strSql = "insert into CommentInfo("
                + "[type],username,uid,isreguser,grade,title,tag,contentlist,commenttime,commentid,againstnum,"
                + "supportnum,flowernum"
                + ") values ("
                + "@type,@username,@uid,@isreguser,@grade,@title,@tag,@contentlist,@commenttime,@commentid,@againstnum,"
                + "@supportnum,@flowernum"
                + ");select @@IDENTITY";
            // Parameters are matched by name, not by position, so the array order need not follow
            // the column list. contentlist is NText with no size, while the NVarChar sizes (50 for
            // username, 200 for title and tag) set each parameter's declared length.
            SqlParameter[] parameters =
            {
                new SqlParameter("@type", SqlDbType.Int, 4) { Value = model.type },
                new SqlParameter("@username", SqlDbType.NVarChar, 50) { Value = model.username },
                new SqlParameter("@uid", SqlDbType.Int, 4) { Value = model.uid },
                new SqlParameter("@isreguser", SqlDbType.Int, 4) { Value = model.isreguser },
                new SqlParameter("@grade", SqlDbType.Int, 4) { Value = model.grade },
                new SqlParameter("@title", SqlDbType.NVarChar, 200) { Value = model.title },
                new SqlParameter("@tag", SqlDbType.NVarChar, 200) { Value = model.tag },
                new SqlParameter("@contentlist", SqlDbType.NText) { Value = model.contentlist },
                new SqlParameter("@commenttime", SqlDbType.DateTime) { Value = model.commenttime },
                new SqlParameter("@commentid", SqlDbType.Int, 4) { Value = model.commentid },
                new SqlParameter("@againstnum", SqlDbType.Int, 4) { Value = model.againstnum },
                new SqlParameter("@supportnum", SqlDbType.Int, 4) { Value = model.supportnum },
                new SqlParameter("@flowernum", SqlDbType.Int, 4) { Value = model.flowernum }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // @@IDENTITY arrives as a decimal, and Convert.ToInt32 turns it into an int (for
            // example, 42 becomes 42). A null scalar from GetSingle is reported as 0, which stands
            // for no row added.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        public bool Update(Model.CommentInfo model)
        {
            // Every column except id is overwritten. A model read with GetModel and changed only
            // in part must still carry all its other fields, or the stored values are replaced
            // with whatever the model holds.
            string strSql = "update CommentInfo set "
                + "[type]=@type,username=@username,uid=@uid,isreguser=@isreguser,grade=@grade,title=@title,tag=@tag,"
                + "contentlist=@contentlist,commenttime=@commenttime,commentid=@commentid,againstnum=@againstnum,"
                + "supportnum=@supportnum,flowernum=@flowernum"
                + " where id=@id";
            SqlParameter[] parameters =
            {
                new SqlParameter("@type", SqlDbType.Int, 4) { Value = model.type },
                new SqlParameter("@username", SqlDbType.NVarChar, 50) { Value = model.username },
                new SqlParameter("@uid", SqlDbType.Int, 4) { Value = model.uid },
                new SqlParameter("@isreguser", SqlDbType.Int, 4) { Value = model.isreguser },
                new SqlParameter("@grade", SqlDbType.Int, 4) { Value = model.grade },
                new SqlParameter("@title", SqlDbType.NVarChar, 200) { Value = model.title },
                new SqlParameter("@tag", SqlDbType.NVarChar, 200) { Value = model.tag },
                new SqlParameter("@contentlist", SqlDbType.NText) { Value = model.contentlist },
                new SqlParameter("@commenttime", SqlDbType.DateTime) { Value = model.commenttime },
                new SqlParameter("@commentid", SqlDbType.Int, 4) { Value = model.commentid },
                new SqlParameter("@againstnum", SqlDbType.Int, 4) { Value = model.againstnum },
                new SqlParameter("@supportnum", SqlDbType.Int, 4) { Value = model.supportnum },
                new SqlParameter("@flowernum", SqlDbType.Int, 4) { Value = model.flowernum },
                new SqlParameter("@id", SqlDbType.Int, 4) { Value = model.id }
            };
            // ExecuteSql's count of affected rows is reduced to a bool. An id with no matching row
            // gives 0 and therefore false.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this id; true when a row was deleted.
        /// </summary>
        public bool Delete(int id)
        {
            string strSql = "delete from CommentInfo where id=@id";
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist goes into the statement as written, so "3,7,9" gives "delete from CommentInfo
            // where id in (3,7,9)". An empty string yields "in ()", which SQL Server rejects, so
            // at least one id is required.
            return DbHelperSQL.ExecuteSql("delete from CommentInfo where id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        public Model.CommentInfo GetModel(int id)
        {
            // top 1 limits the result to a single row.
            string strSql = "select top 1 * from CommentInfo where id=@id";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id });
            // An unknown id leaves the first table empty, so the method returns null.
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
            string strSql = "select * from CommentInfo";
            // A null, empty or whitespace-only strWhere skips the where clause and returns the
            // whole table. Otherwise the text must be a complete predicate; for example, "uid=5"
            // gives "select * from CommentInfo where uid=5 order by id".
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by id");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.CommentInfo DataRowToModel(DataRow row)
        {
            Model.CommentInfo model = new Model.CommentInfo();
            // Each column is copied only when it is not DBNull, so a NULL leaves that model field
            // at its initial value. Every named column must exist in the row, because the DataRow
            // indexer throws for an unknown name.
            if (row["id"] != DBNull.Value) model.id = Convert.ToInt32(row["id"]);
            if (row["type"] != DBNull.Value) model.type = Convert.ToInt32(row["type"]);
            if (row["username"] != DBNull.Value) model.username = row["username"].ToString();
            if (row["uid"] != DBNull.Value) model.uid = Convert.ToInt32(row["uid"]);
            if (row["isreguser"] != DBNull.Value) model.isreguser = Convert.ToInt32(row["isreguser"]);
            if (row["grade"] != DBNull.Value) model.grade = Convert.ToInt32(row["grade"]);
            if (row["title"] != DBNull.Value) model.title = row["title"].ToString();
            if (row["tag"] != DBNull.Value) model.tag = row["tag"].ToString();
            if (row["contentlist"] != DBNull.Value) model.contentlist = row["contentlist"].ToString();
            if (row["commenttime"] != DBNull.Value) model.commenttime = Convert.ToDateTime(row["commenttime"]);
            if (row["commentid"] != DBNull.Value) model.commentid = Convert.ToInt32(row["commentid"]);
            if (row["againstnum"] != DBNull.Value) model.againstnum = Convert.ToInt32(row["againstnum"]);
            if (row["supportnum"] != DBNull.Value) model.supportnum = Convert.ToInt32(row["supportnum"]);
            if (row["flowernum"] != DBNull.Value) model.flowernum = Convert.ToInt32(row["flowernum"]);
            return model;
        }
    }
}
