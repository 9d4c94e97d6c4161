using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 地区明细 (无主键的表: 按 AreaCode 排序)
    /// </summary>
    [Serializable]
    public class AreaDetailCN
    {
        public string AreaCode { get; set; }
        public string AreaName { get; set; }
        public string ParentCode { get; set; }
        public string QuickCode { get; set; }
    }
}
