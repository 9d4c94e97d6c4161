/*
 * Manages PowerToRoles rows, each linking a role (RolesID) to a privilege (PowerID), with a
 * ResourceId stored alongside. The ID key is handled as BigInt, so Update, Delete, GetModel and
 * SelectId work with long, while Add returns the new identity as int. SelectId lets a caller ask
 * whether a role already holds a privilege before calling Add, because Add inserts without looking
 * for an existing pair.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 PowerToRoles
    /// </summary>
    public class PowerToRoles : IPowerToRoles
    {
        /// <summary>
        /// 增加一条数据，返回新的ID
        /// </summary>
        public int Add(Model.PowerToRoles model)
        {
            // The insert and select @@IDENTITY run as one batch, so the new ID comes back through
            // GetSingle; a null scalar becomes 0.
            string strSql = "insert into PowerToRoles(RolesID,PowerID,ResourceId) values (@RolesID,@PowerID,@ResourceId);select @@IDENTITY";
            SqlParameter[] parameters = {
                new SqlParameter("@RolesID", SqlDbType.Int, 4),
                new SqlParameter("@PowerID", SqlDbType.BigInt, 8),
                new SqlParameter("@ResourceId", SqlDbType.BigInt, 8)
            };
            parameters[0].Value = model.RolesID;
            parameters[1].Value = model.PowerID;
            parameters[2].Value = model.ResourceId;
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.PowerToRoles model)
        {
            string strSql = "update PowerToRoles set RolesID=@RolesID,PowerID=@PowerID,ResourceId=@ResourceId where ID=@ID";
            // Unlike Add, this binds @ID as BigInt to match the long key. Returns false when no
            // row has that ID.
            SqlParameter[] parameters = {
                new SqlParameter("@RolesID", SqlDbType.Int, 4),
                new SqlParameter("@PowerID", SqlDbType.BigInt, 8),
                new SqlParameter("@ResourceId", SqlDbType.BigInt, 8),
                new SqlParameter("@ID", SqlDbType.BigInt, 8)
            };
            parameters[0].Value = model.RolesID;
            parameters[1].Value = model.PowerID;
            parameters[2].Value = model.ResourceId;
            parameters[3].Value = model.ID;
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long ID)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@ID", SqlDbType.BigInt, 8)
            };
            parameters[0].Value = ID;
            // True only when a row with this ID existed and was removed.
            return DbHelperSQL.ExecuteSql("delete from PowerToRoles where ID=@ID", parameters) > 0;
        }

        /// <summary>
        /// 批量删除数据（idlist: "1,2,3"）
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // The list text goes straight into IN ( ), so "4,7" deletes IDs 4 and 7. Returns true
            // when any row was removed.
            return DbHelperSQL.ExecuteSql("delete from PowerToRoles where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时为 null
        /// </summary>
        public Model.PowerToRoles GetModel(long ID)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@ID", SqlDbType.BigInt, 8)
            };
            parameters[0].Value = ID;
            // At most one row can match the key. No match yields null.
            DataSet ds = DbHelperSQL.Query("select top 1 * from PowerToRoles where ID=@ID", parameters);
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
            string strSql = "select * from PowerToRoles";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            // A non-blank strWhere goes before order by ID and can filter on any PowerToRoles
            // column, for example "RolesID=3".
            return DbHelperSQL.Query(strSql + " order by ID");
        }

        /// <summary>
        /// 该角色已拥有该权限时返回其记录的ID，否则返回 0
        /// </summary>
        public long SelectId(Model.PowerToRoles model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@RolesID", SqlDbType.Int, 4),
                new SqlParameter("@PowerID", SqlDbType.BigInt, 8)
            };
            parameters[0].Value = model.RolesID;
            parameters[1].Value = model.PowerID;
            // Finds the first link, by lowest ID, for this role and privilege pair. ResourceId
            // plays no part in the match.
            object obj = DbHelperSQL.GetSingle("select top 1 ID from PowerToRoles where RolesID=@RolesID and PowerID=@PowerID order by ID", parameters);
            // A null scalar means no link exists and becomes 0. A found ID converts to long.
            return obj == null ? 0 : Convert.ToInt64(obj);
        }

        /// <summary>
        /// Copies each non-null column into the model, reading ID, PowerID and ResourceId as long
        /// and RolesID as int.
        /// </summary>
        private Model.PowerToRoles DataRowToModel(DataRow row)
        {
            Model.PowerToRoles model = new Model.PowerToRoles();
            if (row["ID"] != DBNull.Value)
            {
                model.ID = Convert.ToInt64(row["ID"]);
            }
            if (row["RolesID"] != DBNull.Value)
            {
                model.RolesID = Convert.ToInt32(row["RolesID"]);
            }
            if (row["PowerID"] != DBNull.Value)
            {
                model.PowerID = Convert.ToInt64(row["PowerID"]);
            }
            if (row["ResourceId"] != DBNull.Value)
            {
                model.ResourceId = Convert.ToInt64(row["ResourceId"]);
            }
            return model;
        }
    }
}
