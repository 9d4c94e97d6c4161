namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 MembersInfo
    /// </summary>
    public interface IMembersInfo
    {
    }
}
