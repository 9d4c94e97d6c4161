using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 后台管理员
    /// </summary>
    [Serializable]
    public class Admin
    {
        public int ID { get; set; }
        public string Account { get; set; }
        /// <summary>MD5 of the password (DEncrypt.StringToMD5Hash).</summary>
        public string PassWord { get; set; }
        public int RoleID { get; set; }
    }
}
