/*
 * Decides whether agent id lies within agentID's reach by building a SQL condition on the ToAgent
 * column and counting matching Agent rows.
 */
namespace VELTALIX.Shop.Agents
{
    /// <summary>
    /// 代理商的管辖范围
    /// </summary>
    class AgentHelper
    {
        /// <summary>
        /// 是否为当前代理商本人或其下线：省、市级代理同 MCList 含三级下线，其余只含直属下线
        /// </summary>
        public static bool IsOwnAgent(int id, int agentID)
        {
            // An agent always counts as its own, with no database query.
            if (id == agentID)
            {
                return true;
            }
            VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
            // GetModel returns null for an unknown agentID, so this line then throws.
            int level = ag.GetModel(agentID).AgentLevel;
            string str = " and ToAgent = " + agentID;
            if (level == 1 || level == 2)
            {
                // Example: with agentID 7, this matches agents under 7, under those, and one level
                // further down.
                str = string.Format(" and (ToAgent={0} or ToAgent in (select ID from dbo.Agent where ToAgent={0} or ToAgent in (select ID from dbo.Agent where ToAgent={0})))", agentID);
            }
            return ag.GetRecordCount("ID=" + id + str) > 0;
        }
    }
}
