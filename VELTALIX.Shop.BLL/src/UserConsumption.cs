using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 会员消费与每日返利明细
    /// </summary>
    public class UserConsumption
    {
        private readonly IUserConsumption dal = DataAccess.CreateUserConsumption();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Top caps the row count. filedOrder decides which rows count as the first ones.
            return dal.GetList(Top, strWhere, filedOrder);
        }
    }
}
