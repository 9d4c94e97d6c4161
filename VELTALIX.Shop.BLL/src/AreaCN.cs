using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 AreaCN
    /// </summary>
    public class AreaCN
    {
        private readonly IAreaCN dal = DataAccess.CreateAreaCN();

        /// <summary>
        /// Adds a row and returns its new AreaID (0 when nothing was added).
        /// </summary>
        public int Add(Model.AreaCN model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's AreaID; true when a row changed.
        /// </summary>
        public bool Update(Model.AreaCN model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Deletes the row with this AreaID; true when a row was deleted.
        /// </summary>
        public bool Delete(int AreaID)
        {
            return dal.Delete(AreaID);
        }

        /// <summary>
        /// Deletes the rows whose AreaID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// The row with this AreaID, or null.
        /// </summary>
        public Model.AreaCN GetModel(int AreaID)
        {
            return dal.GetModel(AreaID);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by AreaID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
