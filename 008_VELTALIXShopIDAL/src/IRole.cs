namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Role
    /// </summary>
    public interface IRole
    {
    }
}
