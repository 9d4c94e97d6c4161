namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Resource
    /// </summary>
    public interface IResource
    {
    }
}
