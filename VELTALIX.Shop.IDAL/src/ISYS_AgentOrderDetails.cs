/*
 * Read-only contract for agent order details. One detail is fetched by a string O_ID, not an int.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_AgentOrderDetails
    /// </summary>
    public interface ISYS_AgentOrderDetails
    {
        Model.SYS_AgentOrderDetails GetModel(string O_ID);
        DataSet GetList(string strWhere);
    }
}
