/*
 * Serializable node of the product category tree; a node's parent is the row whose ID equals its
 * fatherid, and sort and isrecommend are plain integers with no rules enforced here.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品分类树: fatherid=0 为商品类型 (第一级), 其下两级为分类
    /// </summary>
    [Serializable]
    public class ProductClass
    {
        public int ID { get; set; }
        public string name { get; set; }
        public int fatherid { get; set; }
        public string parentpath { get; set; }
        public int sort { get; set; }
        public int isrecommend { get; set; }
        public string description { get; set; }
    }
}
