using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 角色所拥有的权限
    /// </summary>
    [Serializable]
    public class PowerToRoles
    {
        public long ID { get; set; }
        public int RolesID { get; set; }
        /// <summary>Privileges.ID</summary>
        public long PowerID { get; set; }
        /// <summary>The menu category (Resource with ParentId 0) of the privilege.</summary>
        public long ResourceId { get; set; }
    }
}
