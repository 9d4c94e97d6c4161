namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 RebatesByBonus
    /// </summary>
    public interface IRebatesByBonus
    {
    }
}
