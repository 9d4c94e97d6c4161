using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Salesmen.
    /// </summary>
    public class Salesman
    {
        private readonly ISalesman dal = DataAccess.CreateSalesman();

        /// <summary>
        /// Adds a salesman; returns the new ID.
        /// </summary>
        public int Add(Model.Salesman model)
        {
            return dal.Add(model);
        }

        public bool Update(Model.Salesman model)
        {
            return dal.Update(model);
        }

        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// The salesman with this ID, or null.
        /// </summary>
        public Model.Salesman GetModel(int ID)
        {
            return dal.GetModel(ID);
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
