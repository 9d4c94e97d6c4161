using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 ProductTuanGou
    /// </summary>
    public class ProductTuanGou
    {
        private readonly IProductTuanGou dal = DataAccess.CreateProductTuanGou();

        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductTuanGou model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        public bool Update(Model.ProductTuanGou model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Deletes the row with this id; true when a row was deleted.
        /// </summary>
        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        public Model.ProductTuanGou GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by id.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
