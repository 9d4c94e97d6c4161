namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Privileges
    /// </summary>
    public interface IPrivileges
    {
    }
}
