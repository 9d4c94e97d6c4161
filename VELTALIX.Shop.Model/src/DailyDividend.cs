using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 每日分红：一天的分红总额及其结算
    /// </summary>
    [Serializable]
    public class DailyDividend
    {
        public int ID { get; set; }
        /// <summary>The bonus actually paid out, set when the day is settled.</summary>
        public decimal AdjustmentBonus { get; set; }
        /// <summary>True once the day is settled.</summary>
        public bool Staus { get; set; }
        public string OperBy { get; set; }
        public DateTime OperTime { get; set; }
    }
}
