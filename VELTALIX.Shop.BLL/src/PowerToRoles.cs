/*
 * Manages the links that grant a permission to a role. Each method forwards to one data-access
 * object that the DataAccess factory creates per instance. A nonzero SelectId result is a record
 * ID that GetModel, Update and Delete can then use.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 角色所拥有的权限
    /// </summary>
    public class PowerToRoles
    {
        private readonly IPowerToRoles dal = DataAccess.CreatePowerToRoles();

        /// <summary>增加一条数据，返回新的ID</summary>
        public int Add(Model.PowerToRoles model)
        {
            return dal.Add(model);
        }

        /// <summary>更新一条数据</summary>
        public bool Update(Model.PowerToRoles model)
        {
            return dal.Update(model);
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(long ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>批量删除数据</summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>得到一个对象实体，没有时为 null</summary>
        public Model.PowerToRoles GetModel(long ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>角色（RolesID）已拥有权限（PowerID）时返回其记录的ID，否则返回 0</summary>
        public long SelectId(Model.PowerToRoles model)
        {
            // If a role already holds the permission in record 57, this returns 57; otherwise it
            // returns 0, which callers can read as not granted.
            return dal.SelectId(model);
        }
    }
}
