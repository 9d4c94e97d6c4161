/*
 * Bonus-return contract like IReturnCommission, plus an Add that returns an int. Its order lists
 * come unpaged or paged by start and end index.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ReturnFromBonus
    /// </summary>
    public interface IReturnFromBonus
    {
        int Add(Model.ReturnFromBonus model);
        bool Update(Model.ReturnFromBonus model);
        Model.ReturnFromBonus GetModel(int ID);
        int GetRecordCount(string strWhere);
        DataSet GetOrderList(string strWhere);
        DataSet GetOrderList(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
