namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 MembersRank
    /// </summary>
    public interface IMembersRank
    {
    }
}
