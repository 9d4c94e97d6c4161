namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_Order
    /// </summary>
    public interface ISYS_Order
    {
    }
}
