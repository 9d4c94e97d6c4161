using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 站点配置；使用 ID 最大的一行
    /// </summary>
    [Serializable]
    public class SiteConfig
    {
        /// <summary>
        /// Readers take the row with the largest ID, so a newly inserted row replaces the settings
        /// in effect.
        /// </summary>
        public int ID { get; set; }
        public string SiteTitle { get; set; }
        public string SiteDomian { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string LogoPath { get; set; }
        public string CopyRight { get; set; }
        public string MeteInfo { get; set; }
        public string MeteKey { get; set; }
    }
}
