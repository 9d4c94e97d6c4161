using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DeliveryMode
    /// </summary>
    public interface IDeliveryMode
    {
        /// <summary>
        /// Adds a row and returns its new Id (0 when nothing was added).
        /// </summary>
        int Add(Model.DeliveryMode model);

        /// <summary>
        /// Updates the row with the model's Id; true when a row changed.
        /// </summary>
        bool Update(Model.DeliveryMode model);

        /// <summary>
        /// Deletes the row with this Id; true when a row was deleted.
        /// </summary>
        bool Delete(int Id);

        /// <summary>
        /// Deletes the rows whose Id is in the comma-separated list; true when any was deleted.
        /// </summary>
        bool DeleteList(string idlist);

        /// <summary>
        /// The row with this Id, or null.
        /// </summary>
        Model.DeliveryMode GetModel(int Id);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by Id.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
