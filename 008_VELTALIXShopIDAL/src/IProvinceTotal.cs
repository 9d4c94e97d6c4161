namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProvinceTotal
    /// </summary>
    public interface IProvinceTotal
    {
    }
}
