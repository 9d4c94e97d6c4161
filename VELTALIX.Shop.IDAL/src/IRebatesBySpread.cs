/*
 * Spread-rebate contract: update a record, or read the one record for a user ID and an int sType.
 */
namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 RebatesBySpread
    /// </summary>
    public interface IRebatesBySpread
    {
        bool Update(Model.RebatesBySpread model);
        Model.RebatesBySpread GetModelByUserID(int UserID, int sType);
    }
}
