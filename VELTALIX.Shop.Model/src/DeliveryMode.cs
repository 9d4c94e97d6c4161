/*
 * Serializable delivery method: a name and description, a decimal insured cost, int IsCOD and
 * IsInstallation flags, and author and version strings.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 配送方式
    /// </summary>
    [Serializable]
    public class DeliveryMode
    {
        public int Id { get; set; }
        public string DistributionName { get; set; }
        public string DistributionDescription { get; set; }
        public decimal InsuredCosts { get; set; }
        public int IsCOD { get; set; }
        public string Author { get; set; }
        public string Version { get; set; }
        public int IsInstallation { get; set; }
    }
}
