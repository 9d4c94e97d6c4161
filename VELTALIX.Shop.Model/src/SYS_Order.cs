using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// An order; O_CommID is the key, O_ID the order number. O_Type 0 storefront, 1 entered by the agent CommFlag.
    /// </summary>
    [Serializable]
    public class SYS_Order
    {
        public int O_CommID { get; set; }
        public string O_ID { get; set; }
        public string O_UserName { get; set; }
        public string O_UserTel { get; set; }
        public string O_UserMobile { get; set; }
        public string O_UserAddress { get; set; }
        public decimal O_Total { get; set; }
        public int O_Status { get; set; }
        public int O_BuyType { get; set; }
        public int O_UserID { get; set; }
        public int CommFlag { get; set; }
        public string O_ExpressCompanyCN { get; set; }
        public string O_ExpressNumber { get; set; }
    }
}
