using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// A payee's bank account; UserType 0 agent or member, 2 salesman.
    /// </summary>
    [Serializable]
    public class UserToBank
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public int UserType { get; set; }
        public string UserName { get; set; }
        public string BankName { get; set; }
        public string BankCard { get; set; }
        public string Contract { get; set; }
    }
}
