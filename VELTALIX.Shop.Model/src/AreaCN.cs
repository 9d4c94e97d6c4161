/*
 * Serializable flat record of one area. AreaID and ParentID are int keys; the name, abbreviation,
 * code and spelling fields are strings, so an AreaCode keeps any leading zeros.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 中国行政区 (AreaCN): 省/市/县, AreaCode 为六位区划码
    /// </summary>
    [Serializable]
    public class AreaCN
    {
        public int AreaID { get; set; }
        public int ParentID { get; set; }
        public string AreaState { get; set; }
        public string AreaStateAB { get; set; }
        public string AreaCity { get; set; }
        public string AreaCode { get; set; }
        public string AreaSpellCN { get; set; }
        public string zm_code { get; set; }
        public int AreaRecommend { get; set; }
    }
}
