/*
 * Payment-method contract: add, update, fetch by ID, and paging. GetPayMethodIDByName turns a
 * system-name string into the int ID used by GetModel.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 PayMethod
    /// </summary>
    public interface IPayMethod
    {
        int Add(Model.PayMethod model);
        bool Update(Model.PayMethod model);
        Model.PayMethod GetModel(int ID);
        int GetPayMethodIDByName(string sysName);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
