/*
 * Provides insert, update, delete, single-row, list, count and paged reads for the Resource table,
 * each sending one statement through DbHelperSQL. GetModel maps its row through DataRowToModel.
 * The list, count and paged reads take the caller's where clause as raw SQL. GetList returns every
 * matching row sorted by id, while GetListByPage returns a 1-based row range ranked by the given
 * column.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 Resource
    /// </summary>
    public class Resource : IResource
    {
        /// <summary>
        /// 增加一条数据，返回新的id
        /// </summary>
        public int Add(Model.Resource model)
        {
            // select @@IDENTITY in the same batch returns the new id, and a null result from
            // GetSingle gives 0.
            string strSql = "insert into Resource(RName,RUrl,ParentId,Intro) values (@RName,@RUrl,@ParentId,@Intro);select @@IDENTITY";
            SqlParameter[] parameters = {
                new SqlParameter("@RName", SqlDbType.NVarChar, 50),
                new SqlParameter("@RUrl", SqlDbType.NVarChar, 200),
                new SqlParameter("@ParentId", SqlDbType.Int, 4),
                new SqlParameter("@Intro", SqlDbType.NVarChar, 200)
            };
            parameters[0].Value = model.RName;
            parameters[1].Value = model.RUrl;
            parameters[2].Value = model.ParentId;
            parameters[3].Value = model.Intro;
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Resource model)
        {
            // The key column is the lowercase id, bound from model.id at index 4.
            string strSql = "update Resource set RName=@RName,RUrl=@RUrl,ParentId=@ParentId,Intro=@Intro where id=@id";
            SqlParameter[] parameters = {
                new SqlParameter("@RName", SqlDbType.NVarChar, 50),
                new SqlParameter("@RUrl", SqlDbType.NVarChar, 200),
                new SqlParameter("@ParentId", SqlDbType.Int, 4),
                new SqlParameter("@Intro", SqlDbType.NVarChar, 200),
                new SqlParameter("@id", SqlDbType.Int, 4)
            };
            parameters[0].Value = model.RName;
            parameters[1].Value = model.RUrl;
            parameters[2].Value = model.ParentId;
            parameters[3].Value = model.Intro;
            parameters[4].Value = model.id;
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// 批量删除数据（idlist: "1,2,3"）
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist goes into the statement unchanged and must be comma-separated numeric ids;
            // the result is true when at least one row was deleted.
            return DbHelperSQL.ExecuteSql("delete from Resource where id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时为 null
        /// </summary>
        public Model.Resource GetModel(int id)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@id", SqlDbType.Int, 4)
            };
            parameters[0].Value = id;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Resource where id=@id", parameters);
            // top 1 on the key gives at most one row, and no row means null.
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
            string strSql = "select * from Resource";
            // A null, empty or blank strWhere selects all rows.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            // The list comes back in ascending id order.
            return DbHelperSQL.Query(strSql + " order by id");
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            string strSql = "select count(1) from Resource";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            // A null result from GetSingle is read as 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 分页获取数据列表：第 startIndex 到 endIndex 行（从 1 起，含两端）
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // The trimmed orderby gets a T. prefix, so it must begin with a Resource column such
            // as "ParentId asc"; by default the highest ids rank first. Page 2 at 20 per page is
            // startIndex 21 and endIndex 40.
            string strSql = "SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by T."
                + (string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "id desc" : orderby.Trim())
                + ") AS Row, T.* from Resource T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " WHERE " + strWhere;
            }
            // No outer order by is applied, so the rows of the page are not sorted by Row.
            strSql += " ) TT WHERE TT.Row between @startIndex and @endIndex";
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)
            };
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql, parameters);
        }

        /// <summary>
        /// Every column is copied only when it is not NULL, so a NULL RName or Intro stays at the
        /// model's default instead of becoming an empty string.
        /// </summary>
        private Model.Resource DataRowToModel(DataRow row)
        {
            Model.Resource model = new Model.Resource();
            if (row["id"] != DBNull.Value)
            {
                model.id = Convert.ToInt32(row["id"]);
            }
            if (row["RName"] != DBNull.Value)
            {
                model.RName = row["RName"].ToString();
            }
            if (row["RUrl"] != DBNull.Value)
            {
                model.RUrl = row["RUrl"].ToString();
            }
            if (row["ParentId"] != DBNull.Value)
            {
                model.ParentId = Convert.ToInt32(row["ParentId"]);
            }
            if (row["Intro"] != DBNull.Value)
            {
                model.Intro = row["Intro"].ToString();
            }
            return model;
        }
    }
}
