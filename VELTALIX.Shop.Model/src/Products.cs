/*
 * Serializable product record with no logic; prices are decimals, and State must be parsed by
 * position.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A product; State holds six 0/1 flags joined by '|' (recommended|hot|special|promotion|new|top).
    /// </summary>
    [Serializable]
    public class Products
    {
        public int ID { get; set; }
        public string NO { get; set; }
        public string Name { get; set; }
        public string cid { get; set; }
        public int BrandID { get; set; }
        public string Unit { get; set; }
        public decimal MarketPrice { get; set; }
        public decimal ShopPrice { get; set; }
        public int Stock { get; set; }
        public int SaleNum { get; set; }
        public string Contents { get; set; }
        /// <summary>
        /// Read the flags by splitting on '|': "1|0|0|0|1|0" is recommended and new but not hot,
        /// special, promotion or top.
        /// </summary>
        public string State { get; set; }
        public int Audit { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescription { get; set; }
    }
}
