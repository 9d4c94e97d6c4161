namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Admin
    /// </summary>
    public interface IAdmin
    {
    }
}
