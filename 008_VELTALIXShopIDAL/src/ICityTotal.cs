namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 CityTotal
    /// </summary>
    public interface ICityTotal
    {
    }
}
