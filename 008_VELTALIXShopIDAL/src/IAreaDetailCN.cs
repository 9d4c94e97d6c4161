namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 AreaDetailCN
    /// </summary>
    public interface IAreaDetailCN
    {
    }
}
