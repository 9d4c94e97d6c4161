using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Agents and merchants.
    /// </summary>
    public class Agent
    {
        private readonly IAgent dal = DataAccess.CreateAgent();

        /// <summary>
        /// Adds an agent; returns its new ID.
        /// </summary>
        public int Add(Model.Agent model)
        {
            return dal.Add(model);
        }

        public bool Update(Model.Agent model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Deletes the agents whose IDs are listed ("0,3,5").
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// Puts the loose merchants (AgentLevel -1) of the district under the district's agent.
        /// </summary>
        public void UpdateSh(int district)
        {
            dal.UpdateSh(district);
        }

        /// <summary>
        /// The agent with this ID, or null.
        /// </summary>
        public Model.Agent GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
