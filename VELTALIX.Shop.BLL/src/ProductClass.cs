using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 ProductClass
    /// </summary>
    public class ProductClass
    {
        private readonly IProductClass dal = DataAccess.CreateProductClass();

        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductClass model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's ID; true when a row changed.
        /// </summary>
        public bool Update(Model.ProductClass model)
        {
            return dal.Update(model);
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
        public Model.ProductClass GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by sort asc,ID asc.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// The number of rows matching the where clause.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, both included) of the matching rows, ordered by orderby (a column of the table, e.g. "sort asc") then by ID.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// The fatherid of the class with this ID (0 when there is none): for a level-2 class its type, for a level-3 class its level-2 class.
        /// </summary>
        public int GetFatherID(int ID)
        {
            return dal.GetFatherID(ID);
        }
    }
}
