using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A province, city or district; ParentID is the Code of the area above it (0 for a province).
    /// </summary>
    [Serializable]
    public class Area
    {
        public int Code { get; set; }
        public string AreaName { get; set; }
        public int ParentID { get; set; }
    }
}
