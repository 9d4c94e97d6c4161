namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DailyDividend
    /// </summary>
    public interface IDailyDividend
    {
    }
}
