using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 县/区销售提成（the pages read the rows as a DataSet; no property is used）
    /// </summary>
    [Serializable]
    public class DistrictTotal
    {
    }
}
