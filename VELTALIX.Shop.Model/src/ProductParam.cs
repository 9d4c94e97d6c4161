/*
 * Serializable record for one spec name and value of product PID, with Nums holding its stock
 * count.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品规格 (名称, 值, 库存数量)
    /// </summary>
    [Serializable]
    public class ProductParam
    {
        public int PID { get; set; }
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
        public int Nums { get; set; }
    }
}
