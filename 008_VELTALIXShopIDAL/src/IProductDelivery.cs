namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductDelivery
    /// </summary>
    public interface IProductDelivery
    {
    }
}
