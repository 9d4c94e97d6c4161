using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Products.
    /// </summary>
    public class Products
    {
        private readonly IProducts dal = DataAccess.CreateProducts();

        /// <summary>
        /// Adds a product; returns its new ID.
        /// </summary>
        public int Add(Model.Products model)
        {
            return dal.Add(model);
        }

        public bool Update(Model.Products model)
        {
            return dal.Update(model);
        }

        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// The product with this ID, or null.
        /// </summary>
        public Model.Products GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// The stock kept per attribute: the sum of the product's ProductParam.Nums.
        /// </summary>
        public int GetStock(int ID)
        {
            return dal.GetStock(ID);
        }

        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) matching strWhere in the given order (ID desc when empty).
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
