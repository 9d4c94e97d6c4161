using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 AreaDetailCN
    /// </summary>
    public interface IAreaDetailCN
    {
        /// <summary>
        /// Adds a row and returns the number of rows added.
        /// </summary>
        int Add(Model.AreaDetailCN model);

        /// <summary>
        /// Updates the row GetModel() returns (the first by AreaCode), as the Modify page edits that row; true when a row changed.
        /// </summary>
        bool Update(Model.AreaDetailCN model);

        /// <summary>
        /// The first row by AreaCode (the table has no key, so the pages edit and show that row), or null.
        /// </summary>
        Model.AreaDetailCN GetModel();

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by AreaCode.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
