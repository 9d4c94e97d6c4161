/*
 * Provides insert, update, delete and read access to the Operation table, whose rows hold a Code,
 * an OpName and a note keyed by id. Writes bind model fields to typed parameters and report
 * success by whether any row was affected. Reads run a query through DbHelperSQL and turn each row
 * into a Model.Operation through DataRowToModel. GetList and DeleteList place caller text into the
 * SQL as given, so strWhere must be a valid condition and idlist a comma-separated list of ids.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 Operation
    /// </summary>
    public class Operation : IOperation
    {
        /// <summary>
        /// 增加一条数据，返回新的id
        /// </summary>
        public int Add(Model.Operation model)
        {
            // The insert and select @@IDENTITY run as one batch, so GetSingle returns the new id
            // in the same call. The parameters are sized 50, 50 and 200 for Code, OpName and note.
            string strSql = "insert into Operation(Code,OpName,note) values (@Code,@OpName,@note);select @@IDENTITY";
            SqlParameter[] parameters = {
                new SqlParameter("@Code", SqlDbType.NVarChar, 50),
                new SqlParameter("@OpName", SqlDbType.NVarChar, 50),
                new SqlParameter("@note", SqlDbType.NVarChar, 200)
            };
            parameters[0].Value = model.Code;
            parameters[1].Value = model.OpName;
            parameters[2].Value = model.note;
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // A null scalar becomes 0. Otherwise the numeric identity is converted to int.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Operation model)
        {
            string strSql = "update Operation set Code=@Code,OpName=@OpName,note=@note where id=@id";
            SqlParameter[] parameters = {
                new SqlParameter("@Code", SqlDbType.NVarChar, 50),
                new SqlParameter("@OpName", SqlDbType.NVarChar, 50),
                new SqlParameter("@note", SqlDbType.NVarChar, 200),
                new SqlParameter("@id", SqlDbType.Int, 4)
            };
            parameters[0].Value = model.Code;
            parameters[1].Value = model.OpName;
            parameters[2].Value = model.note;
            parameters[3].Value = model.id;
            // True only when some row had model.id. An unknown id returns false, not an error.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@id", SqlDbType.Int, 4)
            };
            parameters[0].Value = id;
            return DbHelperSQL.ExecuteSql("delete from Operation where id=@id", parameters) > 0;
        }

        /// <summary>
        /// 批量删除数据（idlist: "1,2,3"）
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist goes inside IN ( ) unchanged, so "1,2,3" deletes ids 1, 2 and 3. The method
            // returns true when any of them existed.
            return DbHelperSQL.ExecuteSql("delete from Operation where id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时为 null
        /// </summary>
        public Model.Operation GetModel(int id)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@id", SqlDbType.Int, 4)
            };
            parameters[0].Value = id;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Operation where id=@id", parameters);
            // Matching on the key with top 1 gives at most one row. No match yields null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from Operation";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            // A non-blank strWhere is placed before order by id, so it must not carry its own
            // order by clause.
            return DbHelperSQL.Query(strSql + " order by id");
        }

        /// <summary>
        /// Builds the model one column at a time and leaves a property at its default whenever its
        /// column is DBNull.
        /// </summary>
        private Model.Operation DataRowToModel(DataRow row)
        {
            Model.Operation model = new Model.Operation();
            if (row["id"] != DBNull.Value)
            {
                model.id = Convert.ToInt32(row["id"]);
            }
            if (row["Code"] != DBNull.Value)
            {
                model.Code = row["Code"].ToString();
            }
            if (row["OpName"] != DBNull.Value)
            {
                model.OpName = row["OpName"].ToString();
            }
            if (row["note"] != DBNull.Value)
            {
                model.note = row["note"].ToString();
            }
            return model;
        }
    }
}
