/*
 * Declares data access for Model.Bank, with lookup by numeric Id or by sysName, plus add, update,
 * deletion by an id list and filtered, counted and paged queries.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Bank
    /// </summary>
    public interface IBank
    {
        int Add(Model.Bank model);
        bool Update(Model.Bank model);
        bool DeleteList(string Idlist);
        Model.Bank GetModel(int Id);
        Model.Bank GetModel(string sysName);
        DataSet GetList(string strWhere);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
