using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// The line of an order an agent entered for a member (salesentry).
    /// </summary>
    [Serializable]
    public class SYS_AgentOrderDetails
    {
        public string O_ID { get; set; }
        public string OD_ProductName { get; set; }
        public decimal OD_Price { get; set; }
        public int OD_Count { get; set; }
    }
}
