namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DeliveryMode
    /// </summary>
    public interface IDeliveryMode
    {
    }
}
