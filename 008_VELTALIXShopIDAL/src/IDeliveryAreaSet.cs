namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DeliveryAreaSet
    /// </summary>
    public interface IDeliveryAreaSet
    {
    }
}
