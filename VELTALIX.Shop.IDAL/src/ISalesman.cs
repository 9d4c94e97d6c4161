/*
 * Salesman contract: add, update, bulk delete from an id list string, fetch by ID, a full list,
 * and paging with its record count.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Salesman
    /// </summary>
    public interface ISalesman
    {
        int Add(Model.Salesman model);
        bool Update(Model.Salesman model);
        bool DeleteList(string IDlist);
        Model.Salesman GetModel(int ID);
        DataSet GetList(string strWhere);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
