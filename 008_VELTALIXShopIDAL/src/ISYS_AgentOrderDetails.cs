namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_AgentOrderDetails
    /// </summary>
    public interface ISYS_AgentOrderDetails
    {
    }
}
