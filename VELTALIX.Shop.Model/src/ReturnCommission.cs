using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A commission withdrawal request; Status 2 = paid out by the back office.
    /// </summary>
    [Serializable]
    public class ReturnCommission
    {
        public int ID { get; set; }
        public int Status { get; set; }
        public DateTime OperateDate { get; set; }
        public string Operator { get; set; }
    }
}
