/*
 * Serializable site message passed from CommSendUser to CommReceiveUser, with title, body, type
 * and send time; CommStatus holds its read state.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 站内信件；CommStatus 0 未读，1 已读
    /// </summary>
    [Serializable]
    public class SYS_MessageBox
    {
        public string CommTitle { get; set; }
        public string CommBody { get; set; }
        public int CommType { get; set; }
        public DateTime CommTime { get; set; }
        public int CommSendUser { get; set; }
        public int CommReceiveUser { get; set; }
        public int CommStatus { get; set; }
    }
}
