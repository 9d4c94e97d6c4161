/*
 * Maintains the permission list and answers permission checks. Edits and lookups forward to one
 * data-access object from the DataAccess factory. The paged methods pair a count with a page of
 * rows that also carries type, resource and operation names.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 权限库
    /// </summary>
    public class Privileges
    {
        private readonly IPrivileges dal = DataAccess.CreatePrivileges();

        /// <summary>增加一条数据，返回新的ID</summary>
        public int Add(Model.Privileges model)
        {
            return dal.Add(model);
        }

        /// <summary>更新一条数据</summary>
        public bool Update(Model.Privileges model)
        {
            return dal.Update(model);
        }

        /// <summary>批量删除数据</summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>得到一个对象实体，没有时为 null</summary>
        public Model.Privileges GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>获取记录总数</summary>
        public int GetPowerRecordCount(string strWhere)
        {
            // Pass the same strWhere as GetPowerListByPage so the count matches the rows that can
            // be paged.
            return dal.GetPowerRecordCount(strWhere);
        }

        /// <summary>分页获取权限列表（行号从 1 起，含两端），另带 TypeName、RName、OpName</summary>
        public DataSet GetPowerListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetPowerListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>角色是否拥有资源 Rname 上的操作 Oper（按资源名和操作名匹配）</summary>
        public bool CheckPower(int roleid, string Rname, string Oper)
        {
            // The match compares the resource and operation names as strings. A name that differs
            // from the stored one gives false even if the role holds that permission.
            return dal.CheckPower(roleid, Rname, Oper);
        }
    }
}
