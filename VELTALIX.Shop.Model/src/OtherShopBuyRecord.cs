/*
 * Serializable record with no logic, carrying one registered purchase's amount in bMoney and the
 * buyer in UserID.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 会员在合作商家的消费登记
    /// </summary>
    [Serializable]
    public class OtherShopBuyRecord
    {
        public string b_SName { get; set; }
        public decimal bMoney { get; set; }
        public int UserID { get; set; }
    }
}
