namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 StarsByDay
    /// </summary>
    public interface IStarsByDay
    {
    }
}
