using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 ProductUnit
    /// </summary>
    public class ProductUnit
    {
        private readonly IProductUnit dal = DataAccess.CreateProductUnit();

        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductUnit model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        public bool Update(Model.ProductUnit model)
        {
            return dal.Update(model);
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
        public Model.ProductUnit GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// All units, ordered by sort.
        /// </summary>
        public DataSet GetAllList()
        {
            return dal.GetList("");
        }

        /// <summary>
        /// The number of rows matching the where clause.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, both included) of the matching rows, ordered by orderby (a column of the table, e.g. "sort asc") then by id.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
