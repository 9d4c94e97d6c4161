using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A storefront member; UID is the key, Signed the member number, Spreader the Signed of the member who referred this one.
    /// </summary>
    [Serializable]
    public class Members
    {
        public int UID { get; set; }
        public string Account { get; set; }
        public string PassWord { get; set; }
        public string SecPassWord { get; set; }
        public string Signed { get; set; }
        public string Spreader { get; set; }
        public string Email { get; set; }
        public int UserType { get; set; }
        public int UserGroup { get; set; }
        public int State { get; set; }
        public DateTime RegisterDate { get; set; }
        public string RegisterIP { get; set; }
        public int LoginTimes { get; set; }
        public DateTime LastLoginDate { get; set; }
        public string LastLoginIP { get; set; }
    }
}
