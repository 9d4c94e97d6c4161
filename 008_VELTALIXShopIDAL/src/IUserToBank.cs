namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 UserToBank
    /// </summary>
    public interface IUserToBank
    {
    }
}
