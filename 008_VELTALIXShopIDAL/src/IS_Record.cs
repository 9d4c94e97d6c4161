namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 S_Record
    /// </summary>
    public interface IS_Record
    {
    }
}
