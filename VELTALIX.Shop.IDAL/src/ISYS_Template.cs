using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_Template
    /// </summary>
    public interface ISYS_Template
    {
        /// <summary>
        /// Adds a row and returns its new T_ID (0 when nothing was added).
        /// </summary>
        int Add(Model.SYS_Template model);

        /// <summary>
        /// Updates the row with the model's T_ID; true when a row changed.
        /// </summary>
        bool Update(Model.SYS_Template model);

        /// <summary>
        /// Deletes the row with this T_ID; true when a row was deleted.
        /// </summary>
        bool Delete(int T_ID);

        /// <summary>
        /// Deletes the rows whose T_ID is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this T_ID, or null.
        /// </summary>
        Model.SYS_Template GetModel(int T_ID);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by T_ID.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
