/*
 * Declares the data access for Model.Admin: add, update, deletion by an id list, lookup by ID,
 * filtered, counted and paged DataSet queries, and menu lists per admin.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Admin
    /// </summary>
    public interface IAdmin
    {
        int Add(Model.Admin model);
        bool Update(Model.Admin model);
        bool DeleteList(string idlist);
        Model.Admin GetModel(int ID);
        DataSet GetList(string strWhere);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
        DataSet GetRoleTopMenuList(int adminId);
        /// <summary>
        /// Takes the same admin id as GetRoleTopMenuList, plus a categoryId.
        /// </summary>
        DataSet GetRoleMenuList(int adminId, int categoryId);
    }
}
