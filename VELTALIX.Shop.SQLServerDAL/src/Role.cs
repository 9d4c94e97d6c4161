/*
 * Maintains the Role table, whose rows carry RName and Intro under an identity ID. Add and Update
 * bind both text columns as parameters. DeleteList and the list, count and paged queries place
 * caller text directly into SQL. GetModel hands a fetched row to DataRowToModel for mapping.
 * GetListByPage puts "T." in front of the orderby text itself, so callers pass a bare column such
 * as "RName asc".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 Role
    /// </summary>
    public class Role : IRole
    {
        /// <summary>
        /// 增加一条数据，返回新的ID
        /// </summary>
        public int Add(Model.Role model)
        {
            // The select @@IDENTITY after the insert returns the new ID through GetSingle. A
            // missing value becomes 0.
            string strSql = "insert into Role(RName,Intro) values (@RName,@Intro);select @@IDENTITY";
            SqlParameter[] parameters = {
                new SqlParameter("@RName", SqlDbType.NVarChar, 50),
                new SqlParameter("@Intro", SqlDbType.NVarChar, 200)
            };
            parameters[0].Value = model.RName;
            parameters[1].Value = model.Intro;
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据（按 ID 改 RName、Intro），有行改动时为 true
        /// </summary>
        public bool Update(Model.Role model)
        {
            string strSql = "update Role set RName=@RName,Intro=@Intro where ID=@ID";
            SqlParameter[] parameters = {
                new SqlParameter("@RName", SqlDbType.NVarChar, 50),
                new SqlParameter("@Intro", SqlDbType.NVarChar, 200),
                new SqlParameter("@ID", SqlDbType.Int, 4)
            };
            parameters[0].Value = model.RName;
            parameters[1].Value = model.Intro;
            parameters[2].Value = model.ID;
            // True when the row with this ID was found and updated.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// 批量删除数据（idlist: "1,2,3"）
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is placed inside IN (...) as written, so "1,2,3" becomes ID in (1,2,3). The
            // result is true when at least one row was deleted.
            return DbHelperSQL.ExecuteSql("delete from Role where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时为 null
        /// </summary>
        public Model.Role GetModel(int ID)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@ID", SqlDbType.Int, 4)
            };
            parameters[0].Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Role where ID=@ID", parameters);
            // A found row is mapped by DataRowToModel; otherwise the result is null.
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
            // No alias is used here, so where strings name columns bare, e.g. RName = 'x'. Such
            // strings also work in GetListByPage, where T is the only table.
            string strSql = "select * from Role";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by ID");
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // Counts without an alias, matching GetList, so the same where string fits both.
            string strSql = "select count(1) from Role";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 分页获取数据列表：第 startIndex 到 endIndex 行（从 1 起，含两端）
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // The orderby text follows "T.", so "RName asc" orders by T.RName. A null or blank
            // value gives T.ID desc.
            string strSql = "SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by T."
                + (string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "ID desc" : orderby.Trim())
                + ") AS Row, T.* from Role T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " WHERE " + strWhere;
            }
            // Only the row range is filtered here, with an inclusive window starting at 1. No
            // ORDER BY is applied to the outer result.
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
        /// Copies ID, RName and Intro from a Role row, skipping NULL columns so those properties
        /// keep the new model's values.
        /// </summary>
        private Model.Role DataRowToModel(DataRow row)
        {
            Model.Role model = new Model.Role();
            if (row["ID"] != DBNull.Value)
            {
                model.ID = Convert.ToInt32(row["ID"]);
            }
            if (row["RName"] != DBNull.Value)
            {
                model.RName = row["RName"].ToString();
            }
            if (row["Intro"] != DBNull.Value)
            {
                model.Intro = row["Intro"].ToString();
            }
            return model;
        }
    }
}
