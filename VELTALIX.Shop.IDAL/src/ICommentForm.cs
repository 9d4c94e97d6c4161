using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 CommentForm
    /// </summary>
    public interface ICommentForm
    {
        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        int Add(Model.CommentForm model);

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        bool Update(Model.CommentForm model);

        /// <summary>
        /// Deletes the row with this id; true when a row was deleted.
        /// </summary>
        bool Delete(int id);

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        Model.CommentForm GetModel(int id);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by id.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
