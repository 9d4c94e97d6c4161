/*
 * Keeps a product's picture record. Adds and updates forward to a data-access object from the
 * DataAccess factory. The lookup is by product ID rather than by the record's own ID and returns a
 * single record.
 */
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 商品图片
    /// </summary>
    public class Product_Pic
    {
        private readonly IProduct_Pic dal = DataAccess.CreateProduct_Pic();

        /// <summary>
        /// 增加一条数据，返回新ID
        /// </summary>
        public int Add(Model.Product_Pic model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Product_Pic model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到商品的图片记录，没有时返回 null
        /// </summary>
        public Model.Product_Pic GetModelByProductID(int ProductID)
        {
            return dal.GetModelByProductID(ProductID);
        }
    }
}
