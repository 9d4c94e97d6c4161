namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductParam
    /// </summary>
    public interface IProductParam
    {
    }
}
