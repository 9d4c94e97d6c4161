namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ReturnByDay
    /// </summary>
    public interface IReturnByDay
    {
    }
}
