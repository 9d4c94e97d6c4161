using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 权限库：一个资源上的一种操作
    /// </summary>
    [Serializable]
    public class Privileges
    {
        public int ID { get; set; }
        public string PowerName { get; set; }
        public int ResourceID { get; set; }
        public int OperationID { get; set; }
        /// <summary>The menu category of the resource.</summary>
        public int ReParentID { get; set; }
        public string Intro { get; set; }
    }
}
