/*
 * Order contract. insertAgentOrder takes a List<string> named sqlList and returns one bool for all
 * of its entries; the other members update, fetch by O_CommID and page orders.
 */
using System.Collections.Generic;
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_Order
    /// </summary>
    public interface ISYS_Order
    {
        bool insertAgentOrder(List<string> sqlList);
        bool Update(Model.SYS_Order model);
        Model.SYS_Order GetModel(int O_CommID);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
