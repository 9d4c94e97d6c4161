namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 CommentForm
    /// </summary>
    public interface ICommentForm
    {
    }
}
