namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 RecordOutRebates
    /// </summary>
    public interface IRecordOutRebates
    {
    }
}
