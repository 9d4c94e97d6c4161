/*
 * Serializable definition of one product attribute field; type picks the input kind (1, 2 or 3),
 * while isrequire and sort are plain integers with no checks here.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品属性字段 (type: 1 下拉, 2 单选, 3 多选)
    /// </summary>
    [Serializable]
    public class ProductProperty
    {
        public int id { get; set; }
        public string cid { get; set; }
        public string filed { get; set; }
        public string datavalue { get; set; }
        public int type { get; set; }
        public int isrequire { get; set; }
        public int sort { get; set; }
    }
}
