/*
 * Reads and updates members' rebate accounts and handles daily bonus payouts. Every call goes
 * unchanged to one data-access object from the DataAccess factory. The day-detail count and page
 * methods take the day apart from strWhere, and both need the same values so the count matches the
 * pages.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 会员返利账户与每日返利
    /// </summary>
    public class RebatesByBonus
    {
        private readonly IRebatesByBonus dal = DataAccess.CreateRebatesByBonus();

        /// <summary>
        /// 更新余额与已提现金额
        /// </summary>
        public bool Update(Model.RebatesByBonus model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到会员的返利账户，没有时返回 null
        /// </summary>
        public Model.RebatesByBonus GetModelByUserID(int UserID)
        {
            return dal.GetModelByUserID(UserID);
        }

        /// <summary>
        /// 发放某日分红（bonus 为每颗星的金额），返回得到分红的会员数
        /// </summary>
        public int UpRebated(string bonus, string Date)
        {
            // bonus and Date arrive as strings and are passed on without parsing, unlike
            // ReturnByDay.UpDayMoney, which parses them first.
            return dal.UpRebated(bonus, Date);
        }

        /// <summary>
        /// 某日（yyyy/MM/dd）每日返利明细的条数
        /// </summary>
        public int GetDayBonusPageCount(string strWhere, string time)
        {
            return dal.GetDayBonusPageCount(strWhere, time);
        }

        /// <summary>
        /// 分页获取某日每日返利明细（行号从 1 起）
        /// </summary>
        public DataSet GetDayBonusByPage(string strWhere, string time, string orderby, int startIndex, int endIndex)
        {
            return dal.GetDayBonusByPage(strWhere, time, orderby, startIndex, endIndex);
        }
    }
}
