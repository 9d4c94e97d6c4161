namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductBrand
    /// </summary>
    public interface IProductBrand
    {
    }
}
