namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductProperty
    /// </summary>
    public interface IProductProperty
    {
    }
}
