namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductAuction
    /// </summary>
    public interface IProductAuction
    {
    }
}
