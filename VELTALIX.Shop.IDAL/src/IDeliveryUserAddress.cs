/*
 * Data-access contract for member delivery addresses. Deletes take one ID or an id list packed
 * into one string, and lists come back as untyped DataSets.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DeliveryUserAddress
    /// </summary>
    public interface IDeliveryUserAddress
    {
        int Add(Model.DeliveryUserAddress model);
        bool Update(Model.DeliveryUserAddress model);
        bool Delete(int ID);
        bool DeleteList(string idlist);
        Model.DeliveryUserAddress GetModel(int ID);
        DataSet GetList(string strWhere);
    }
}
