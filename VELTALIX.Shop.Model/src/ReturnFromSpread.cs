using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A referral (spread) withdrawal request; sType 0 agent, 1 member, 2 salesman; Status 2 = paid out.
    /// </summary>
    [Serializable]
    public class ReturnFromSpread
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public decimal ReturnMoney { get; set; }
        public int Status { get; set; }
        public DateTime CreatDate { get; set; }
        public DateTime OperateDate { get; set; }
        public string Operator { get; set; }
        public int sType { get; set; }
    }
}
