using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 DeliveryAreaSet
    /// </summary>
    public class DeliveryAreaSet
    {
        private readonly IDeliveryAreaSet dal = DataAccess.CreateDeliveryAreaSet();

        /// <summary>
        /// Adds a row and returns its new Id (0 when nothing was added).
        /// </summary>
        public int Add(Model.DeliveryAreaSet model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's Id; true when a row changed.
        /// </summary>
        public bool Update(Model.DeliveryAreaSet model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Deletes the row with this Id; true when a row was deleted.
        /// </summary>
        public bool Delete(int Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// Deletes the rows whose Id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// The row with this Id, or null.
        /// </summary>
        public Model.DeliveryAreaSet GetModel(int Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by Id.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
