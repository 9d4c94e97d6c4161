/*
 * Serializable article category: an int ID, a TypeName, and an int ParentID.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 文章类别
    /// </summary>
    [Serializable]
    public class ArticleType
    {
        public int ID { get; set; }
        public string TypeName { get; set; }
        public int ParentID { get; set; }
    }
}
