using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Lines of the orders agents enter.
    /// </summary>
    public class SYS_AgentOrderDetails
    {
        private readonly ISYS_AgentOrderDetails dal = DataAccess.CreateSYS_AgentOrderDetails();

        /// <summary>
        /// The line of the order with this order number, or null.
        /// </summary>
        public Model.SYS_AgentOrderDetails GetModel(string O_ID)
        {
            return dal.GetModel(O_ID);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
