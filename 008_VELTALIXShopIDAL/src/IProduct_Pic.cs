namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Product_Pic
    /// </summary>
    public interface IProduct_Pic
    {
    }
}
