using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A bank offered on the 99bill bank chooser; SysName is the bank code sent to the gateway.
    /// </summary>
    [Serializable]
    public class Bank
    {
        public int Id { get; set; }
        public string BankName { get; set; }
        public string Code { get; set; }
        public string SysName { get; set; }
        public decimal DailyLimit { get; set; }
        public decimal SingleLimit { get; set; }
        public int SortNum { get; set; }
        public string Note { get; set; }
        public string Logo { get; set; }
        public string HomePage { get; set; }
        public bool IsEnable { get; set; }
    }
}
