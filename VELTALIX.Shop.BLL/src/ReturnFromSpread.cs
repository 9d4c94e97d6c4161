using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Referral (spread) withdrawal requests. Where strings may name the table T (T.UserID, T.sType, T.CreatDate).
    /// </summary>
    public class ReturnFromSpread
    {
        private readonly IReturnFromSpread dal = DataAccess.CreateReturnFromSpread();

        /// <summary>
        /// Adds a request; returns its new ID.
        /// </summary>
        public int Add(Model.ReturnFromSpread model)
        {
            return dal.Add(model);
        }

        public bool Update(Model.ReturnFromSpread model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// The request with this ID, or null.
        /// </summary>
        public Model.ReturnFromSpread GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// All requests matching strWhere (for the Excel export).
        /// </summary>
        public DataSet GetOrderList(string strWhere)
        {
            return dal.GetOrderList(strWhere);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) matching strWhere in the given order.
        /// </summary>
        public DataSet GetOrderList(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetOrderList(strWhere, orderby, startIndex, endIndex);
        }

        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
    }
}
