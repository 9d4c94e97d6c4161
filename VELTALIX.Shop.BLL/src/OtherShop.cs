/*
 * Looks up a partner shop's name by ID through a factory-made data-access object and returns its
 * result unchanged.
 */
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 合作商家
    /// </summary>
    public class OtherShop
    {
        private readonly IOtherShop dal = DataAccess.CreateOtherShop();

        /// <summary>
        /// 商家名称，没有该商家时为空串
        /// </summary>
        public string GetName(int ID)
        {
            return dal.GetName(ID);
        }
    }
}
