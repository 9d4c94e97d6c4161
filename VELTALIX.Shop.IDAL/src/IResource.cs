/*
 * Resource contract keyed by an int id, with the same add, update, bulk delete, fetch, list and
 * paging set as IRole.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Resource
    /// </summary>
    public interface IResource
    {
        int Add(Model.Resource model);
        bool Update(Model.Resource model);
        bool DeleteList(string idlist);
        Model.Resource GetModel(int id);
        DataSet GetList(string strWhere);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
