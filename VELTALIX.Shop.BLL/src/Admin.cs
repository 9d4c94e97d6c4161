/*
 * Admin-account calls are forwarded unchanged to the IAdmin data layer that DataAccess creates, so
 * this class adds no checks of its own. The two menu queries let a page build a role-based menu:
 * top categories first, then the resources under the chosen category.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 后台管理员
    /// </summary>
    public class Admin
    {
        /// <summary>
        /// Each Admin instance gets its own data-layer object from the factory, and every method
        /// below forwards to it.
        /// </summary>
        private readonly IAdmin dal = DataAccess.CreateAdmin();

        /// <summary>增加一条数据，返回新的ID</summary>
        public int Add(Model.Admin model)
        {
            return dal.Add(model);
        }

        /// <summary>更新一条数据</summary>
        public bool Update(Model.Admin model)
        {
            return dal.Update(model);
        }

        /// <summary>批量删除数据</summary>
        public bool DeleteList(string idlist)
        {
            // idlist is one comma-separated string of IDs, such as "3,5,8".
            return dal.DeleteList(idlist);
        }

        /// <summary>得到一个对象实体，没有时为 null</summary>
        public Model.Admin GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere is handed on as a raw SQL condition, in the same form AgentHelper builds
            // with "ID=...".
            return dal.GetList(strWhere);
        }

        /// <summary>获取记录总数</summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>分页获取数据列表（行号从 1 起，含两端）</summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Example: page 2 at 20 rows per page means startIndex 21 and endIndex 40.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>顶部菜单：管理员的角色在其下拥有权限的菜单分类（Resource 行：id, RName, RUrl, ParentId, Intro）</summary>
        public DataSet GetRoleTopMenuList(int adminId)
        {
            return dal.GetRoleTopMenuList(adminId);
        }

        /// <summary>左侧菜单：分类 categoryId 之下管理员的角色拥有权限的资源（Resource 行：id, RName, RUrl, ParentId, Intro）</summary>
        public DataSet GetRoleMenuList(int adminId, int categoryId)
        {
            // categoryId is a Resource id, such as the id of a row from GetRoleTopMenuList.
            return dal.GetRoleMenuList(adminId, categoryId);
        }
    }
}
