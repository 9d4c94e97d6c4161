namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_Function_Cms
    /// </summary>
    public interface ISYS_Function_Cms
    {
    }
}
