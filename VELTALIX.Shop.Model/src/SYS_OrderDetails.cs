using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 订单明细（the pages read the rows as a DataSet; no property is used）
    /// </summary>
    [Serializable]
    public class SYS_OrderDetails
    {
    }
}
