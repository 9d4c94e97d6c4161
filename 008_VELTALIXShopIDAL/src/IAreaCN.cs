namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 AreaCN
    /// </summary>
    public interface IAreaCN
    {
    }
}
