namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Deliver
    /// </summary>
    public interface IDeliver
    {
    }
}
