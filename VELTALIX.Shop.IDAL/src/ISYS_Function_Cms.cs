using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SYS_Function_Cms
    /// </summary>
    public interface ISYS_Function_Cms
    {
        /// <summary>
        /// Adds a row and returns its new CommID (0 when nothing was added).
        /// </summary>
        int Add(Model.SYS_Function_Cms model);

        /// <summary>
        /// Updates the row with the model's CommID; true when a row changed.
        /// </summary>
        bool Update(Model.SYS_Function_Cms model);

        /// <summary>
        /// Deletes the row with this CommID; true when a row was deleted.
        /// </summary>
        bool Delete(int CommID);

        /// <summary>
        /// Deletes the rows whose CommID is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this CommID, or null.
        /// </summary>
        Model.SYS_Function_Cms GetModel(int CommID);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by CommID.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
