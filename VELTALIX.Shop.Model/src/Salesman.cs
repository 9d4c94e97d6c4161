using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A salesman who refers merchants; RmMoney is the referral money not yet paid out.
    /// </summary>
    [Serializable]
    public class Salesman
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public decimal RmMoney { get; set; }
    }
}
