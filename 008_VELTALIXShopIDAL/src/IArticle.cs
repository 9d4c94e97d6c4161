namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Article
    /// </summary>
    public interface IArticle
    {
    }
}
