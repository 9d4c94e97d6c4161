namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Message
    /// </summary>
    public interface IMessage
    {
    }
}
