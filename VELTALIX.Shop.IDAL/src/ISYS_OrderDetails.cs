using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_OrderDetails
    /// </summary>
    public interface ISYS_OrderDetails
    {
        DataSet GetList(string strWhere);
    }
}
