using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductUnit
    /// </summary>
    public interface IProductUnit
    {
        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        int Add(Model.ProductUnit model);

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        bool Update(Model.ProductUnit model);

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        Model.ProductUnit GetModel(int id);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by sort asc,id asc.
        /// </summary>
        DataSet GetList(string strWhere);

        /// <summary>
        /// The number of rows matching the where clause.
        /// </summary>
        int GetRecordCount(string strWhere);

        /// <summary>
        /// Rows startIndex..endIndex (1-based, both included) of the matching rows, ordered by orderby (a column of the table, e.g. "sort asc") then by id.
        /// </summary>
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
