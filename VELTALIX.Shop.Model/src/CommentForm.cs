/*
 * Serializable definition of one comment-form field: its name, a data value, an int type, and an
 * int isrequire rather than a bool.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 评论表单字段
    /// </summary>
    [Serializable]
    public class CommentForm
    {
        public int id { get; set; }
        public string filed { get; set; }
        public string datavalue { get; set; }
        public int type { get; set; }
        public int isrequire { get; set; }
    }
}
