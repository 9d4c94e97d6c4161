/*
 * Serializable withdrawal request of ReturnMoney by UserID, stamped with creation and handling
 * dates and the handling operator's name, with Status marking its handling state.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 返利提现申请；Status 2 为已处理
    /// </summary>
    [Serializable]
    public class ReturnFromBonus
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public decimal ReturnMoney { get; set; }
        public int Status { get; set; }
        public DateTime CreatDate { get; set; }
        public DateTime OperateDate { get; set; }
        public string Operator { get; set; }
    }
}
