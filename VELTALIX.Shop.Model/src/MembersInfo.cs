/*
 * Plain serializable data holder for one member's profile row, with no logic of its own; every
 * value comes from whatever code fills it.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 会员个人资料，一个会员（UID）一行
    /// </summary>
    [Serializable]
    public class MembersInfo
    {
        public int UID { get; set; }
        public string WorkRange { get; set; }
        public int Sex { get; set; }
        public string MobilePhone { get; set; }
        public string HomePhone { get; set; }
        public DateTime Birthday { get; set; }
    }
}
