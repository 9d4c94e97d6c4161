namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SiteConfig
    /// </summary>
    public interface ISiteConfig
    {
    }
}
