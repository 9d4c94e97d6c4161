namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 RebatesBySpread
    /// </summary>
    public interface IRebatesBySpread
    {
    }
}
