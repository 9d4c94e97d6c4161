/*
 * Delete, count and page-by-index contract, the same shape as IDistrictTotal and IProvinceTotal.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 S_Record
    /// </summary>
    public interface IS_Record
    {
        bool DeleteList(string idlist);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
