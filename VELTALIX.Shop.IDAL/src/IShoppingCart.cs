namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ShoppingCart
    /// </summary>
    public interface IShoppingCart
    {
    }
}
