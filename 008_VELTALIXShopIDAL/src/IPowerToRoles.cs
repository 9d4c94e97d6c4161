namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 PowerToRoles
    /// </summary>
    public interface IPowerToRoles
    {
    }
}
