namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Operation
    /// </summary>
    public interface IOperation
    {
    }
}
