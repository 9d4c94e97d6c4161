using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 AreaCN
    /// </summary>
    public interface IAreaCN
    {
        /// <summary>
        /// Adds a row and returns its new AreaID (0 when nothing was added).
        /// </summary>
        int Add(Model.AreaCN model);

        /// <summary>
        /// Updates the row with the model's AreaID; true when a row changed.
        /// </summary>
        bool Update(Model.AreaCN model);

        /// <summary>
        /// Deletes the row with this AreaID; true when a row was deleted.
        /// </summary>
        bool Delete(int AreaID);

        /// <summary>
        /// Deletes the rows whose AreaID is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this AreaID, or null.
        /// </summary>
        Model.AreaCN GetModel(int AreaID);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by AreaID.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
