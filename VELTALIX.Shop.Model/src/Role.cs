/*
 * Serializable role record with an ID, a name and an intro text.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 角色
    /// </summary>
    [Serializable]
    public class Role
    {
        public int ID { get; set; }
        public string RName { get; set; }
        public string Intro { get; set; }
    }
}
