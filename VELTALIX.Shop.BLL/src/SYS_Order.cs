using System.Collections;
using System.Collections.Generic;
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Orders (storefront O_Type 0, agent-entered O_Type 1).
    /// </summary>
    public class SYS_Order
    {
        private readonly ISYS_Order dal = DataAccess.CreateSYS_Order();

        /// <summary>
        /// Runs the given SQL statements (the order and its line) in one transaction; false when it fails.
        /// </summary>
        public bool insertAgentOrder(ArrayList sqlList)
        {
            List<string> list = new List<string>();
            foreach (object sql in sqlList)
            {
                list.Add(sql.ToString());
            }
            return dal.insertAgentOrder(list);
        }

        public bool Update(Model.SYS_Order model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// The order with this O_CommID, or null.
        /// </summary>
        public Model.SYS_Order GetModel(int O_CommID)
        {
            return dal.GetModel(O_CommID);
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
