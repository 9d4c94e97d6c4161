/*
 * Serializable brand record with no logic; the categories a brand belongs to live in the
 * comma-wrapped CID string.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品品牌；CID 为以逗号包围的二级分类ID列表，如 ",3,5,"
    /// </summary>
    [Serializable]
    public class ProductBrand
    {
        public int ID { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Match a category by searching for ",5,"; the outer commas keep 5 from also matching 15
        /// or 25.
        /// </summary>
        public string CID { get; set; }
        public string image { get; set; }
        public string description { get; set; }
        public int isrecommend { get; set; }
        public int sort { get; set; }
    }
}
