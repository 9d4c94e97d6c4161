namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 UserConsumption
    /// </summary>
    public interface IUserConsumption
    {
    }
}
