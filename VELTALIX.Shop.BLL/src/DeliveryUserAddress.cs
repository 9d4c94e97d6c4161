/*
 * Member delivery addresses go through this class to the IDeliveryUserAddress data layer, which
 * performs every call unchanged. It offers both a single-row Delete by ID and a batch DeleteList
 * that takes an ID string.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 会员收货地址
    /// </summary>
    public class DeliveryUserAddress
    {
        /// <summary>
        /// Each instance holds its own data-layer object, which all of its methods share.
        /// </summary>
        private readonly IDeliveryUserAddress dal = DataAccess.CreateDeliveryUserAddress();

        /// <summary>
        /// 增加一条数据，返回新ID
        /// </summary>
        public int Add(Model.DeliveryUserAddress model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.DeliveryUserAddress model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            // Removes one address by its numeric ID.
            return dal.Delete(ID);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is comma-separated, such as "4,9", and removes all the listed addresses in
            // one call.
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.DeliveryUserAddress GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere is a raw SQL condition, such as one that limits rows to a single member.
            return dal.GetList(strWhere);
        }
    }
}
