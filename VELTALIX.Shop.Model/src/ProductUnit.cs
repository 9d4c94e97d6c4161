/*
 * Serializable record for one measurement unit, with a name and a sort order.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品计量单位
    /// </summary>
    [Serializable]
    public class ProductUnit
    {
        public int id { get; set; }
        public string name { get; set; }
        public int sort { get; set; }
    }
}
