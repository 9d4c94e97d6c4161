using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 推广提成账户（每个 UserID + sType 一行；sType 0 商户，1 会员，2 业务员）
    /// </summary>
    [Serializable]
    public class RebatesBySpread
    {
        public int ID { get; set; }
        public decimal Rebated { get; set; }
        public decimal TotalOut { get; set; }
    }
}
