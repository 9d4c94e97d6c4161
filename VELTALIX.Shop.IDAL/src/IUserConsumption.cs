/*
 * One query: GetList takes an int Top, a where string and an order field string.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 UserConsumption
    /// </summary>
    public interface IUserConsumption
    {
        DataSet GetList(int Top, string strWhere, string filedOrder);
    }
}
