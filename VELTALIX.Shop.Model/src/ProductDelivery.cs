/*
 * Serializable record giving one product's (PID) delivery price for a single province.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品按省运费
    /// </summary>
    [Serializable]
    public class ProductDelivery
    {
        public int PID { get; set; }
        public string Province { get; set; }
        public decimal price { get; set; }
    }
}
