using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductParam
    /// </summary>
    public interface IProductParam
    {
        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        int Add(Model.ProductParam model);

        /// <summary>
        /// Deletes the row with this ID; true when a row was deleted.
        /// </summary>
        bool Delete(int ID);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by ID.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
