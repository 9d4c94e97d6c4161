using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Banks of the 99bill bank chooser.
    /// </summary>
    public class Bank
    {
        private readonly IBank dal = DataAccess.CreateBank();

        public int Add(Model.Bank model)
        {
            return dal.Add(model);
        }

        public bool Update(Model.Bank model)
        {
            return dal.Update(model);
        }

        public bool DeleteList(string Idlist)
        {
            return dal.DeleteList(Idlist);
        }

        /// <summary>
        /// The bank with this Id, or null.
        /// </summary>
        public Model.Bank GetModel(int Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// The bank with this SysName (bank code), or null.
        /// </summary>
        public Model.Bank GetModel(string sysName)
        {
            return dal.GetModel(sysName);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
