namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 PayMethod
    /// </summary>
    public interface IPayMethod
    {
    }
}
