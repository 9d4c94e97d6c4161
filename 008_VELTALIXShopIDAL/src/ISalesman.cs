namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Salesman
    /// </summary>
    public interface ISalesman
    {
    }
}
