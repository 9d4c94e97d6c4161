/*
 * Role contract: add, update, bulk delete from an id list string, fetch by ID, a full list, and
 * paging with a matching record count.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Role
    /// </summary>
    public interface IRole
    {
        int Add(Model.Role model);
        bool Update(Model.Role model);
        bool DeleteList(string idlist);
        Model.Role GetModel(int ID);
        DataSet GetList(string strWhere);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
