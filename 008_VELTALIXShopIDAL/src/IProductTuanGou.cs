namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductTuanGou
    /// </summary>
    public interface IProductTuanGou
    {
    }
}
