namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DeliveryUserAddress
    /// </summary>
    public interface IDeliveryUserAddress
    {
    }
}
