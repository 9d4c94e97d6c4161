namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ReturnCommission
    /// </summary>
    public interface IReturnCommission
    {
    }
}
