/*
 * Settles daily bonuses through three data-access calls. UpDayMoney converts its string inputs
 * before passing them on.
 */
using System;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 每日分红的结算：按会员的有效星数分配当日分红，并消耗星数
    /// </summary>
    public class ReturnByDay
    {
        private readonly IReturnByDay dal = DataAccess.CreateReturnByDay();

        /// <summary>
        /// 把日期 Date 的分红 bonus 按星数分给各会员（ReturnByDay 行），并记入会员的返利记录（UserConsumption）
        /// </summary>
        public void UpDayMoney(string bonus, string Date)
        {
            // Both parses use the current culture, and a malformed string throws FormatException
            // before the data layer is reached. .Date drops any time part, so a value with a time
            // of day is settled as that whole day.
            dal.UpDayMoney(decimal.Parse(bonus), DateTime.Parse(Date).Date);
        }

        /// <summary>把已分配的分红记录标为已结算</summary>
        public void UpStatus()
        {
            dal.UpStatus();
        }

        /// <summary>按会员累计分得的分红消耗其有效星数（RebatesByBonus.Stars）</summary>
        public void UpStars()
        {
            dal.UpStars();
        }
    }
}
