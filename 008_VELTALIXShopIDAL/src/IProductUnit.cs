namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductUnit
    /// </summary>
    public interface IProductUnit
    {
    }
}
