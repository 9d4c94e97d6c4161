using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductClass
    /// </summary>
    public interface IProductClass
    {
        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        int Add(Model.ProductClass model);

        /// <summary>
        /// Updates the row with the model's ID; true when a row changed.
        /// </summary>
        bool Update(Model.ProductClass model);

        /// <summary>
        /// Deletes the rows whose ID is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this ID, or null.
        /// </summary>
        Model.ProductClass GetModel(int ID);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by sort asc,ID asc.
        /// </summary>
        DataSet GetList(string strWhere);

        /// <summary>
        /// The number of rows matching the where clause.
        /// </summary>
        int GetRecordCount(string strWhere);

        /// <summary>
        /// Rows startIndex..endIndex (1-based, both included) of the matching rows, ordered by orderby (a column of the table, e.g. "sort asc") then by ID.
        /// </summary>
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);

        /// <summary>
        /// The fatherid of the class with this ID (0 when there is none): for a level-2 class its type, for a level-3 class its level-2 class.
        /// </summary>
        int GetFatherID(int ID);
    }
}
