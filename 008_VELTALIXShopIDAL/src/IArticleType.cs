namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ArticleType
    /// </summary>
    public interface IArticleType
    {
    }
}
