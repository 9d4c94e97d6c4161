using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 CommentReply
    /// </summary>
    public interface ICommentReply
    {
        /// <summary>
        /// Adds a row and returns its new rid (0 when nothing was added).
        /// </summary>
        int Add(Model.CommentReply model);

        /// <summary>
        /// Updates the row with the model's rid; true when a row changed.
        /// </summary>
        bool Update(Model.CommentReply model);

        /// <summary>
        /// Deletes the row with this rid; true when a row was deleted.
        /// </summary>
        bool Delete(int rid);

        /// <summary>
        /// Deletes the rows whose rid is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this rid, or null.
        /// </summary>
        Model.CommentReply GetModel(int rid);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by rid.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
