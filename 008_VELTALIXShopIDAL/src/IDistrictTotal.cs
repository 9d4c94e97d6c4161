namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DistrictTotal
    /// </summary>
    public interface IDistrictTotal
    {
    }
}
