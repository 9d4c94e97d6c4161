/*
 * Product-brand contract. It adds and updates brands, deletes them only from an id list string,
 * fetches one by ID, and lists them in full or page by page with a record count.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProductBrand
    /// </summary>
    public interface IProductBrand
    {
        int Add(Model.ProductBrand model);
        bool Update(Model.ProductBrand model);
        bool DeleteList(string idlist);
        Model.ProductBrand GetModel(int ID);
        DataSet GetList(string strWhere);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
