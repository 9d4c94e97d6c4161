/*
 * Product-picture contract with no delete. A picture is read back only by its ProductID.
 */
namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Product_Pic
    /// </summary>
    public interface IProduct_Pic
    {
        int Add(Model.Product_Pic model);
        bool Update(Model.Product_Pic model);
        Model.Product_Pic GetModelByProductID(int ProductID);
    }
}
