namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ReturnFromBonus
    /// </summary>
    public interface IReturnFromBonus
    {
    }
}
