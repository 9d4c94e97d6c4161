namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ReturnFromSpread
    /// </summary>
    public interface IReturnFromSpread
    {
    }
}
