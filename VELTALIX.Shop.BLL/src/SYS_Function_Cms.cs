using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 SYS_Function_Cms
    /// </summary>
    public class SYS_Function_Cms
    {
        private readonly ISYS_Function_Cms dal = DataAccess.CreateSYS_Function_Cms();

        /// <summary>
        /// Adds a row and returns its new CommID (0 when nothing was added).
        /// </summary>
        public int Add(Model.SYS_Function_Cms model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row with the model's CommID; true when a row changed.
        /// </summary>
        public bool Update(Model.SYS_Function_Cms model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Deletes the row with this CommID; true when a row was deleted.
        /// </summary>
        public bool Delete(int CommID)
        {
            return dal.Delete(CommID);
        }

        /// <summary>
        /// Deletes the rows whose CommID is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// The row with this CommID, or null.
        /// </summary>
        public Model.SYS_Function_Cms GetModel(int CommID)
        {
            return dal.GetModel(CommID);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by CommID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
