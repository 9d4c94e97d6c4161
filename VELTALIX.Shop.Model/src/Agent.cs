using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// An agent or merchant (代理商/商家): AgentLevel -1 loose merchant, 0 merchant, 1 province, 2 city, 3 district agent;
    /// ToAgent is the parent agent's ID (0 head office, -1 none).
    /// </summary>
    [Serializable]
    public class Agent
    {
        public int ID { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public string McName { get; set; }
        public string UserName { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public int Province { get; set; }
        public int City { get; set; }
        public int District { get; set; }
        public string Address { get; set; }
        public string ImageUrl { get; set; }
        public string intro { get; set; }
        public int AgentLevel { get; set; }
        public int ToAgent { get; set; }
        public int IsEnable { get; set; }
        public int IsEnLm { get; set; }
        public int sortNum { get; set; }
        public int RmType { get; set; }
        public int RmUserID { get; set; }
    }
}
