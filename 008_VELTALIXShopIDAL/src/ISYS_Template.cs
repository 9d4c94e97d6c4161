namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_Template
    /// </summary>
    public interface ISYS_Template
    {
    }
}
