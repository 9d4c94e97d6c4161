/*
 * Records member purchases at partner shops: Add passes the model straight to a factory-made
 * data-access object and returns its new ID.
 */
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 会员在合作商家的消费登记
    /// </summary>
    public class OtherShopBuyRecord
    {
        private readonly IOtherShopBuyRecord dal = DataAccess.CreateOtherShopBuyRecord();

        /// <summary>
        /// 增加一条数据，返回新ID
        /// </summary>
        public int Add(Model.OtherShopBuyRecord model)
        {
            return dal.Add(model);
        }
    }
}
