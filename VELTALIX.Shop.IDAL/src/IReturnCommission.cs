/*
 * Commission-return contract: update and fetch by ID. GetOrderList is overloaded, once with only a
 * where string and once with an order string and start and end indexes for paging.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ReturnCommission
    /// </summary>
    public interface IReturnCommission
    {
        bool Update(Model.ReturnCommission model);
        Model.ReturnCommission GetModel(int ID);
        DataSet GetOrderList(string strWhere);
        DataSet GetOrderList(string strWhere, string orderby, int startIndex, int endIndex);
        int GetRecordCount(string strWhere);
    }
}
