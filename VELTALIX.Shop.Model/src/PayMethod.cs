using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A payment gateway's settings (merchant account, key, gateway and callback URLs).
    /// </summary>
    [Serializable]
    public class PayMethod
    {
        public int ID { get; set; }
        public string Pname { get; set; }
        public string SysName { get; set; }
        public string UID { get; set; }
        public string Account { get; set; }
        public string CertKey { get; set; }
        public string ServerURL { get; set; }
        public string ReturnURL { get; set; }
        public string NotifyURL { get; set; }
        public string Charset { get; set; }
        public bool IsEnable { get; set; }
    }
}
