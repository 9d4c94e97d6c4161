namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 CommentReply
    /// </summary>
    public interface ICommentReply
    {
    }
}
