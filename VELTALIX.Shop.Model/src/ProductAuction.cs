/*
 * Serializable record describing one auction of a product, with start and end times and decimal
 * price, pricerange and deposit amounts; nothing here checks that endtime follows starttime.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品拍卖
    /// </summary>
    [Serializable]
    public class ProductAuction
    {
        public int id { get; set; }
        public string auctionname { get; set; }
        public string description { get; set; }
        public int productid { get; set; }
        public string productname { get; set; }
        public DateTime starttime { get; set; }
        public DateTime endtime { get; set; }
        public decimal price { get; set; }
        public decimal pricerange { get; set; }
        public decimal deposit { get; set; }
        public int putoutid { get; set; }
        public int putouttypeid { get; set; }
    }
}
