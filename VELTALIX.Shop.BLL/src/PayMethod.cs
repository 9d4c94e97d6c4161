using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Payment gateway settings.
    /// </summary>
    public class PayMethod
    {
        private readonly IPayMethod dal = DataAccess.CreatePayMethod();

        public int Add(Model.PayMethod model)
        {
            return dal.Add(model);
        }

        public bool Update(Model.PayMethod model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// The payment method with this ID, or null.
        /// </summary>
        public Model.PayMethod GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// The ID of the payment method with this system name (SysName, "KQ" = 99bill); 0 when none.
        /// </summary>
        public int GetPayMethodIDByName(string sysName)
        {
            return dal.GetPayMethodIDByName(sysName);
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
