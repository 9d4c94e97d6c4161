/*
 * Manages Privileges rows. Each row names a power that pairs a resource (ResourceID) with an
 * operation (OperationID) and also holds a ReParentID, which also points at a Resource row. Add
 * and Update share Parameters, which builds @ID only for updates. GetPowerListByPage pages the
 * rows and adds display names looked up in the Resource and Operation tables. CheckPower joins
 * PowerToRoles, Privileges, Resource and Operation to answer whether a role holds a
 * resource-and-operation pair, given by name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 Privileges
    /// </summary>
    public class Privileges : IPrivileges
    {
        /// <summary>
        /// 增加一条数据，返回新的ID
        /// </summary>
        public int Add(Model.Privileges model)
        {
            // Parameters is called with withId false, so no @ID parameter is built for this
            // insert. The new ID is read back through @@IDENTITY, and a null scalar becomes 0.
            string strSql = "insert into Privileges(PowerName,ResourceID,OperationID,ReParentID,Intro) values (@PowerName,@ResourceID,@OperationID,@ReParentID,@Intro);select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(strSql, Parameters(model, false));
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Privileges model)
        {
            string strSql = "update Privileges set PowerName=@PowerName,ResourceID=@ResourceID,OperationID=@OperationID,ReParentID=@ReParentID,Intro=@Intro where ID=@ID";
            // withId true builds @ID so the where clause targets model.ID. Returns false when no
            // row has that ID.
            return DbHelperSQL.ExecuteSql(strSql, Parameters(model, true)) > 0;
        }

        /// <summary>
        /// 批量删除数据（idlist: "1,2,3"）
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is placed inside IN ( ) as given, so "2,5" deletes IDs 2 and 5. Returns true
            // when any row was removed.
            return DbHelperSQL.ExecuteSql("delete from Privileges where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时为 null
        /// </summary>
        public Model.Privileges GetModel(int ID)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@ID", SqlDbType.Int, 4)
            };
            parameters[0].Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Privileges where ID=@ID", parameters);
            // Lookup by the key returns at most one row. None gives null.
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
            string strSql = "select * from Privileges";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            // A non-blank strWhere is placed before order by ID, so it must be a bare condition on
            // Privileges columns.
            return DbHelperSQL.Query(strSql + " order by ID");
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetPowerRecordCount(string strWhere)
        {
            string strSql = "select count(1) from Privileges";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            // With a blank strWhere this counts every privilege. A null scalar becomes 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 分页获取权限列表：第 startIndex 到 endIndex 行（从 1 起，含两端），
        /// 另带资源分类名 TypeName、资源名 RName 和操作名 OpName
        /// </summary>
        public DataSet GetPowerListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // The order text is prefixed with T., so a caller's orderby must start with a bare
            // Privileges column: "PowerName asc" becomes T.PowerName asc. Each correlated subquery
            // yields one name per row, or NULL when the referenced id has no row.
            string strSql = "SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by T."
                + (string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "ID desc" : orderby.Trim())
                + ") AS Row, T.*"
                + ",(select RName from Resource where id=T.ReParentID) as TypeName"
                + ",(select RName from Resource where id=T.ResourceID) as RName"
                + ",(select OpName from Operation where id=T.OperationID) as OpName"
                + " from Privileges T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " WHERE " + strWhere;
            }
            // Only rows startIndex..endIndex of the numbering are kept. With 21 and 30, that is
            // the third page of ten.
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
        /// 角色是否拥有“资源名 + 操作名”这项权限
        /// </summary>
        public bool CheckPower(int roleId, string resourceName, string operationName)
        {
            // Names, not IDs, decide the check. The role's links lead to privileges whose
            // ResourceID and OperationID must point at a Resource named resourceName and an
            // Operation named operationName.
            string strSql = "select count(1) from PowerToRoles P"
                + " inner join Privileges V on V.ID=P.PowerID"
                + " inner join Resource R on R.id=V.ResourceID"
                + " inner join Operation O on O.id=V.OperationID"
                + " where P.RolesID=@RolesID and R.RName=@RName and O.OpName=@OpName";
            SqlParameter[] parameters = {
                new SqlParameter("@RolesID", SqlDbType.Int, 4),
                new SqlParameter("@RName", SqlDbType.NVarChar, 50),
                new SqlParameter("@OpName", SqlDbType.NVarChar, 50)
            };
            parameters[0].Value = roleId;
            parameters[1].Value = resourceName;
            parameters[2].Value = operationName;
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // Any count above zero means the role holds the power. A null scalar counts as no.
            return obj != null && Convert.ToInt32(obj) > 0;
        }

        /// <summary>
        /// Builds the parameter array for Add and Update. When withId is false, the sixth slot
        /// stays null and only the first five get values.
        /// </summary>
        private SqlParameter[] Parameters(Model.Privileges model, bool withId)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@PowerName", SqlDbType.NVarChar, 100),
                new SqlParameter("@ResourceID", SqlDbType.Int, 4),
                new SqlParameter("@OperationID", SqlDbType.Int, 4),
                new SqlParameter("@ReParentID", SqlDbType.Int, 4),
                new SqlParameter("@Intro", SqlDbType.NVarChar, 200),
                withId ? new SqlParameter("@ID", SqlDbType.Int, 4) : null
            };
            parameters[0].Value = model.PowerName;
            parameters[1].Value = model.ResourceID;
            parameters[2].Value = model.OperationID;
            parameters[3].Value = model.ReParentID;
            parameters[4].Value = model.Intro;
            if (withId)
            {
                // Only the update path has an @ID parameter to fill.
                parameters[5].Value = model.ID;
            }
            return parameters;
        }

        /// <summary>
        /// Fills the model only from columns that are not DBNull and leaves every other property at
        /// its default.
        /// </summary>
        private Model.Privileges DataRowToModel(DataRow row)
        {
            Model.Privileges model = new Model.Privileges();
            if (row["ID"] != DBNull.Value)
            {
                model.ID = Convert.ToInt32(row["ID"]);
            }
            if (row["PowerName"] != DBNull.Value)
            {
                model.PowerName = row["PowerName"].ToString();
            }
            if (row["ResourceID"] != DBNull.Value)
            {
                model.ResourceID = Convert.ToInt32(row["ResourceID"]);
            }
            if (row["OperationID"] != DBNull.Value)
            {
                model.OperationID = Convert.ToInt32(row["OperationID"]);
            }
            if (row["ReParentID"] != DBNull.Value)
            {
                model.ReParentID = Convert.ToInt32(row["ReParentID"]);
            }
            if (row["Intro"] != DBNull.Value)
            {
                model.Intro = row["Intro"].ToString();
            }
            return model;
        }
    }
}
