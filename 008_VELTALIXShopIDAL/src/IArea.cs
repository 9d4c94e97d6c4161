namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Area
    /// </summary>
    public interface IArea
    {
    }
}
