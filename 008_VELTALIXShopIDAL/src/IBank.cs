namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Bank
    /// </summary>
    public interface IBank
    {
    }
}
