using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 订单明细
    /// </summary>
    public class SYS_OrderDetails
    {
        /// <summary>
        /// This type only reads data: GetList is its one operation, and strWhere passes through
        /// unchanged.
        /// </summary>
        private readonly ISYS_OrderDetails dal = DataAccess.CreateSYS_OrderDetails();

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
