using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DeliveryAreaSet
    /// </summary>
    public interface IDeliveryAreaSet
    {
        /// <summary>
        /// Adds a row and returns its new Id (0 when nothing was added).
        /// </summary>
        int Add(Model.DeliveryAreaSet model);

        /// <summary>
        /// Updates the row with the model's Id; true when a row changed.
        /// </summary>
        bool Update(Model.DeliveryAreaSet model);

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
        Model.DeliveryAreaSet GetModel(int Id);

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by Id.
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
