/*
 * Serializable member delivery address, the model read and written through IDeliveryUserAddress.
 * Default is an int flag rather than a bool, and the area is held as the strings AreaCode and
 * AreaCodeInfo.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 会员收货地址
    /// </summary>
    [Serializable]
    public class DeliveryUserAddress
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string AreaCode { get; set; }
        public string AreaCodeInfo { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public int Default { get; set; }
        public string CommMemo { get; set; }
        public int CommFlag { get; set; }
        public string CommVet { get; set; }
    }
}
