using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 ArticleType
    /// </summary>
    public class ArticleType
    {
        private readonly IArticleType dal = DataAccess.CreateArticleType();

        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        public int Add(Model.ArticleType model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's ID; true when a row changed.
        /// </summary>
        public bool Update(Model.ArticleType model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Deletes the row with this ID; true when a row was deleted.
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// Deletes the rows whose ID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// The row with this ID, or null.
        /// </summary>
        public Model.ArticleType GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by ID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
