/*
 * Serializable per-area delivery fee settings carrying an int DeliveryMode. All money and weight
 * fields are non-nullable decimals that default to 0, and AreaId is a string rather than an int.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 配送地区费用设置
    /// </summary>
    [Serializable]
    public class DeliveryAreaSet
    {
        public int Id { get; set; }
        public int DeliveryMode { get; set; }
        public string AreaName { get; set; }
        public string AreaId { get; set; }
        public decimal BasicFees { get; set; }
        public decimal FreeAmount { get; set; }
        public decimal CODPayFees { get; set; }
        /// <summary>
        /// An int code; this class gives no names for its values.
        /// </summary>
        public int FeesCalculationWay { get; set; }
        public decimal SingleProductFees { get; set; }
        public decimal Overweight { get; set; }
        public decimal PackagingCosts { get; set; }
        public int putouttyid { get; set; }
        public int putoutid { get; set; }
        public decimal Overweight2 { get; set; }
    }
}
