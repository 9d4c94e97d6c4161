namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Members
    /// </summary>
    public interface IMembers
    {
    }
}
