using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 SYS_Template
    /// </summary>
    public class SYS_Template
    {
        private readonly ISYS_Template dal = DataAccess.CreateSYS_Template();

        /// <summary>
        /// Adds a row and returns its new T_ID (0 when nothing was added).
        /// </summary>
        public int Add(Model.SYS_Template model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's T_ID; true when a row changed.
        /// </summary>
        public bool Update(Model.SYS_Template model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Deletes the row with this T_ID; true when a row was deleted.
        /// </summary>
        public bool Delete(int T_ID)
        {
            return dal.Delete(T_ID);
        }

        /// <summary>
        /// Deletes the rows whose T_ID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// The row with this T_ID, or null.
        /// </summary>
        public Model.SYS_Template GetModel(int T_ID)
        {
            return dal.GetModel(T_ID);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by T_ID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
