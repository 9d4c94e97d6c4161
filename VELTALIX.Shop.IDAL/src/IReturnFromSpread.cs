/*
 * Spread-return contract with the same members as IReturnFromBonus: add, update, fetch by ID,
 * order lists unpaged or paged, and a record count.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ReturnFromSpread
    /// </summary>
    public interface IReturnFromSpread
    {
        int Add(Model.ReturnFromSpread model);
        bool Update(Model.ReturnFromSpread model);
        Model.ReturnFromSpread GetModel(int ID);
        DataSet GetOrderList(string strWhere);
        DataSet GetOrderList(string strWhere, string orderby, int startIndex, int endIndex);
        int GetRecordCount(string strWhere);
    }
}
