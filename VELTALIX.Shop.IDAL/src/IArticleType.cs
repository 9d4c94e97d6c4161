using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ArticleType
    /// </summary>
    public interface IArticleType
    {
        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        int Add(Model.ArticleType model);

        /// <summary>
        /// Updates the row with the model's ID; true when a row changed.
        /// </summary>
        bool Update(Model.ArticleType model);

        /// <summary>
        /// Deletes the row with this ID; true when a row was deleted.
        /// </summary>
        bool Delete(int ID);

        /// <summary>
        /// Deletes the rows whose ID is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this ID, or null.
        /// </summary>
        Model.ArticleType GetModel(int ID);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by ID.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
