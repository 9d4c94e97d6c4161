namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Agent
    /// </summary>
    public interface IAgent
    {
    }
}
