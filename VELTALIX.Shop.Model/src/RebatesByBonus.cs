/*
 * Serializable balance record for one member's rebate account, holding two decimal totals and no
 * logic.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 会员返利账户（每会员一行）：Rebated 可提现余额，TotalOut 已提现
    /// </summary>
    [Serializable]
    public class RebatesByBonus
    {
        public int ID { get; set; }
        public decimal Rebated { get; set; }
        public decimal TotalOut { get; set; }
    }
}
