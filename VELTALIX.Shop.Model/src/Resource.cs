/*
 * Serializable menu node; a link's ParentId points at its category's id, the two-level shape
 * Admin's role menu queries rely on.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 资源：菜单分类（ParentId 0）或其下的链接
    /// </summary>
    [Serializable]
    public class Resource
    {
        public int id { get; set; }
        public string RName { get; set; }
        public string RUrl { get; set; }
        public int ParentId { get; set; }
        public string Intro { get; set; }
    }
}
