namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 CommentInfo
    /// </summary>
    public interface ICommentInfo
    {
    }
}
