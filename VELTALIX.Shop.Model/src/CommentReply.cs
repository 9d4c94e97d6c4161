/*
 * Serializable comment reply keyed by rid. It carries a commentid, the replying uid, the text, and
 * a non-nullable reply time.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 评论回复
    /// </summary>
    [Serializable]
    public class CommentReply
    {
        public int rid { get; set; }
        public int commentid { get; set; }
        public int uid { get; set; }
        public string content { get; set; }
        public DateTime replytime { get; set; }
    }
}
