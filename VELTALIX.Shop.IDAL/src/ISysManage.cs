namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SysManage
    /// </summary>
    public interface ISysManage
    {
    }
}
