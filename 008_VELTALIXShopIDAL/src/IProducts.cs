namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Products
    /// </summary>
    public interface IProducts
    {
    }
}
