/*
 * Serializable record describing one group-buy of a product, with its time window, deposit and
 * count, and laddercount and ladderPrice kept as strings; nothing here parses those strings or
 * checks the dates.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品团购
    /// </summary>
    [Serializable]
    public class ProductTuanGou
    {
        public int id { get; set; }
        public int productid { get; set; }
        public string productName { get; set; }
        public DateTime startime { get; set; }
        public DateTime endtime { get; set; }
        public decimal deposit { get; set; }
        public int count { get; set; }
        public decimal donateintegral { get; set; }
        public string laddercount { get; set; }
        public string ladderPrice { get; set; }
        public string description { get; set; }
        public int putoutid { get; set; }
    }
}
