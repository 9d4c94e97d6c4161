/*
 * Declares data access for Model.Agent: add, update, deletion by an ID list, lookup by ID, and
 * filtered, counted and paged DataSet queries.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Agent
    /// </summary>
    public interface IAgent
    {
        int Add(Model.Agent model);
        bool Update(Model.Agent model);
        bool DeleteList(string IDlist);
        void UpdateSh(int district);
        Model.Agent GetModel(int ID);
        DataSet GetList(string strWhere);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
