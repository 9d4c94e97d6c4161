namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductClass
    /// </summary>
    public interface IProductClass
    {
    }
}
