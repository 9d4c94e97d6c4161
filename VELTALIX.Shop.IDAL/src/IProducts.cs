/*
 * Product contract: add, update, bulk delete, fetch by ID, and paging. GetStock returns one int
 * for a product ID without loading the whole model.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Products
    /// </summary>
    public interface IProducts
    {
        int Add(Model.Products model);
        bool Update(Model.Products model);
        bool DeleteList(string IDlist);
        Model.Products GetModel(int ID);
        int GetStock(int ID);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
