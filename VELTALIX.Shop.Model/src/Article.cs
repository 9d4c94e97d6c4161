/*
 * Serializable article record with display controls (SortNum, IsHot, IsShow) and audit fields for
 * who created and last updated it, and when.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 文章（公告、新闻、静态内容）
    /// </summary>
    [Serializable]
    public class Article
    {
        public int ID { get; set; }
        public int TypeID { get; set; }
        public string Title { get; set; }
        public string Contents { get; set; }
        public int SortNum { get; set; }
        public bool IsHot { get; set; }
        public bool IsShow { get; set; }
        public string CreateBy { get; set; }
        /// <summary>
        /// DateTime is not nullable, so an article read without this value set holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CreateTIme { get; set; }
        public string UpdateBy { get; set; }
        /// <summary>
        /// Like CreateTIme, an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime UpdateTime { get; set; }
    }
}
