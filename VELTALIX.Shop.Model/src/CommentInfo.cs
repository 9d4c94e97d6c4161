/*
 * Serializable product comment: author name, uid and an int isreguser flag, an int grade, title,
 * tag and body text, a timestamp, and int counters for against, support and flower votes.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 商品评论
    /// </summary>
    [Serializable]
    public class CommentInfo
    {
        public int id { get; set; }
        public int type { get; set; }
        public string username { get; set; }
        public int uid { get; set; }
        public int isreguser { get; set; }
        public int grade { get; set; }
        public string title { get; set; }
        public string tag { get; set; }
        public string contentlist { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a comment built without it carries DateTime.MinValue.
        /// </summary>
        public DateTime commenttime { get; set; }
        public int commentid { get; set; }
        public int againstnum { get; set; }
        public int supportnum { get; set; }
        public int flowernum { get; set; }
    }
}
