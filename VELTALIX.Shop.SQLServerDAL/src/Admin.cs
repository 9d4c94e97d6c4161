/*
 * Reads and writes back-office administrator rows in SQL Server through DbHelperSQL, mapping them
 * to Model.Admin, and builds role-based navigation menus. Single-row methods bind values as
 * parameters, while the list, count, page and delete methods put caller-supplied SQL text into the
 * statement as written, so callers must pass well-formed fragments. The menu queries walk Admin to
 * PowerToRoles by role, then to Privileges and Resource; ids from GetRoleTopMenuList are the
 * categoryId values GetRoleMenuList expects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 Admin
    /// </summary>
    public class Admin : IAdmin
    {
        /// <summary>
        /// 增加一条数据，返回新的ID
        /// </summary>
        public int Add(Model.Admin model)
        {
            // The trailing select returns the identity generated by this insert, which GetSingle
            // hands back as the scalar; 0 is returned if no value comes back.
            string strSql = "insert into Admin(Account,PassWord,RoleID) values (@Account,@PassWord,@RoleID);select @@IDENTITY";
            SqlParameter[] parameters = {
                new SqlParameter("@Account", SqlDbType.NVarChar, 50),
                new SqlParameter("@PassWord", SqlDbType.NVarChar, 50),
                new SqlParameter("@RoleID", SqlDbType.Int, 4)
            };
            parameters[0].Value = model.Account;
            parameters[1].Value = model.PassWord;
            parameters[2].Value = model.RoleID;
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Admin model)
        {
            string strSql = "update Admin set Account=@Account,PassWord=@PassWord,RoleID=@RoleID where ID=@ID";
            SqlParameter[] parameters = {
                new SqlParameter("@Account", SqlDbType.NVarChar, 50),
                new SqlParameter("@PassWord", SqlDbType.NVarChar, 50),
                new SqlParameter("@RoleID", SqlDbType.Int, 4),
                new SqlParameter("@ID", SqlDbType.Int, 4)
            };
            parameters[0].Value = model.Account;
            parameters[1].Value = model.PassWord;
            parameters[2].Value = model.RoleID;
            parameters[3].Value = model.ID;
            // True only when a row with model.ID existed; an unknown ID updates nothing and yields
            // false. All three columns are overwritten, so pass a fully loaded model.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// 批量删除数据（idlist: "1,2,3"）
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist goes into the IN list as written, so it must hold one or more comma-separated
            // integers; "3,8" deletes IDs 3 and 8 and returns true if either existed.
            return DbHelperSQL.ExecuteSql("delete from Admin where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时为 null
        /// </summary>
        public Model.Admin GetModel(int ID)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@ID", SqlDbType.Int, 4)
            };
            parameters[0].Value = ID;
            // No matching row gives null rather than an empty model.
            DataSet ds = DbHelperSQL.Query("select top 1 * from Admin where ID=@ID", parameters);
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
            string strSql = "select * from Admin";
            // Null, empty or whitespace-only strWhere skips the WHERE clause so all admins are
            // listed; otherwise it is appended as a SQL condition. Rows come back in ascending ID
            // order.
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
            string strSql = "select count(1) from Admin";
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
            // orderby is prefixed with "T.", so it must begin with an Admin column, e.g. "Account
            // desc" becomes "order by T.Account desc"; a blank value falls back to newest ID
            // first.
            string strSql = "SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by T."
                + (string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "ID desc" : orderby.Trim())
                + ") AS Row, T.* from Admin T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " WHERE " + strWhere;
            }
            // Row numbers start at 1 and between is inclusive: startIndex 11, endIndex 20 returns
            // the second page of ten.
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
        /// 顶部菜单：管理员的角色在其下拥有权限的菜单分类（Resource 中 ParentId=0 的行）
        /// </summary>
        public DataSet GetRoleTopMenuList(int adminId)
        {
            // The inner query collects the parent id of every resource the admin's role holds a
            // privilege on; the outer one keeps only top-level rows (ParentId 0) among them.
            // Because it filters with IN, a category reached through several privileges is listed
            // once, and an admin whose role has no privileges gets an empty table.
            string strSql = "select * from Resource where ParentId=0 and id in ("
                + "select R.ParentId from Admin A"
                + " inner join PowerToRoles P on P.RolesID=A.RoleID"
                + " inner join Privileges V on V.ID=P.PowerID"
                + " inner join Resource R on R.id=V.ResourceID"
                + " where A.ID=@AdminID) order by id";
            SqlParameter[] parameters = {
                new SqlParameter("@AdminID", SqlDbType.Int, 4)
            };
            parameters[0].Value = adminId;
            return DbHelperSQL.Query(strSql, parameters);
        }

        /// <summary>
        /// 左侧菜单：分类 categoryId 之下，管理员的角色拥有权限的资源（RName、RUrl）
        /// </summary>
        public DataSet GetRoleMenuList(int adminId, int categoryId)
        {
            // Keeps children of categoryId on which the role holds at least one privilege; several
            // operations on the same resource still yield one row.
            string strSql = "select * from Resource where ParentId=@ParentId and id in ("
                + "select V.ResourceID from Admin A"
                + " inner join PowerToRoles P on P.RolesID=A.RoleID"
                + " inner join Privileges V on V.ID=P.PowerID"
                + " where A.ID=@AdminID) order by id";
            SqlParameter[] parameters = {
                new SqlParameter("@ParentId", SqlDbType.Int, 4),
                new SqlParameter("@AdminID", SqlDbType.Int, 4)
            };
            parameters[0].Value = categoryId;
            parameters[1].Value = adminId;
            return DbHelperSQL.Query(strSql, parameters);
        }

        /// <summary>
        /// Copies each column only when it is not DBNull, so a NULL Account stays null and a NULL
        /// RoleID stays 0; the row must carry ID, Account, PassWord and RoleID or the indexer
        /// throws.
        /// </summary>
        private Model.Admin DataRowToModel(DataRow row)
        {
            Model.Admin model = new Model.Admin();
            if (row["ID"] != DBNull.Value)
            {
                model.ID = Convert.ToInt32(row["ID"]);
            }
            if (row["Account"] != DBNull.Value)
            {
                model.Account = row["Account"].ToString();
            }
            if (row["PassWord"] != DBNull.Value)
            {
                model.PassWord = row["PassWord"].ToString();
            }
            if (row["RoleID"] != DBNull.Value)
            {
                model.RoleID = Convert.ToInt32(row["RoleID"]);
            }
            return model;
        }
    }
}
