using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 ProductParam
    /// </summary>
    public class ProductParam
    {
        private readonly IProductParam dal = DataAccess.CreateProductParam();

        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductParam model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Deletes the row with this ID; true when a row was deleted.
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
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
