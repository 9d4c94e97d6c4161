/*
 * Bonus-rebate contract, read per user ID. UpRebated and the day-bonus count and page take the
 * bonus, date and time as strings, so callers format them before calling.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 RebatesByBonus
    /// </summary>
    public interface IRebatesByBonus
    {
        bool Update(Model.RebatesByBonus model);
        Model.RebatesByBonus GetModelByUserID(int UserID);
        int UpRebated(string bonus, string Date);
        int GetDayBonusPageCount(string strWhere, string time);
        DataSet GetDayBonusByPage(string strWhere, string time, string orderby, int startIndex, int endIndex);
    }
}
