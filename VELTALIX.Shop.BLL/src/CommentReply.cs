using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 CommentReply
    /// </summary>
    public class CommentReply
    {
        private readonly ICommentReply dal = DataAccess.CreateCommentReply();

        /// <summary>
        /// Adds a row and returns its new rid (0 when nothing was added).
        /// </summary>
        public int Add(Model.CommentReply model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's rid; true when a row changed.
        /// </summary>
        public bool Update(Model.CommentReply model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Deletes the row with this rid; true when a row was deleted.
        /// </summary>
        public bool Delete(int rid)
        {
            return dal.Delete(rid);
        }

        /// <summary>
        /// Deletes the rows whose rid is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// The row with this rid, or null.
        /// </summary>
        public Model.CommentReply GetModel(int rid)
        {
            return dal.GetModel(rid);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by rid.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
