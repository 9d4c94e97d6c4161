using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 业务逻辑类 AreaDetailCN
    /// </summary>
    public class AreaDetailCN
    {
        private readonly IAreaDetailCN dal = DataAccess.CreateAreaDetailCN();

        /// <summary>
        /// Adds a row and returns the number of rows added.
        /// </summary>
        public int Add(Model.AreaDetailCN model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Updates the row GetModel() returns (the first by AreaCode), as the Modify page edits that row; true when a row changed.
        /// </summary>
        public bool Update(Model.AreaDetailCN model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// The first row by AreaCode (the table has no key, so the pages edit and show that row), or null.
        /// </summary>
        public Model.AreaDetailCN GetModel()
        {
            return dal.GetModel();
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by AreaCode.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
