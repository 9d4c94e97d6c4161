using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 推广提成账户
    /// </summary>
    public class RebatesBySpread
    {
        private readonly IRebatesBySpread dal = DataAccess.CreateRebatesBySpread();

        /// <summary>
        /// 更新余额与已提现金额
        /// </summary>
        public bool Update(Model.RebatesBySpread model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到推广提成账户（sType 0 商户，1 会员，2 业务员），没有时返回 null
        /// </summary>
        public Model.RebatesBySpread GetModelByUserID(int UserID, int sType)
        {
            return dal.GetModelByUserID(UserID, sType);
        }
    }
}
