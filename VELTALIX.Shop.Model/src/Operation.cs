/*
 * Serializable record for one permission operation, holding its id, code, display name and a note,
 * with no behavior.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 权限操作（浏览、添加、修改、删除）
    /// </summary>
    [Serializable]
    public class Operation
    {
        public int id { get; set; }
        public string Code { get; set; }
        public string OpName { get; set; }
        public string note { get; set; }
    }
}
