/*
 * Same delete, count and page-by-index shape as IDistrictTotal, here for province totals.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 ProvinceTotal
    /// </summary>
    public interface IProvinceTotal
    {
        bool DeleteList(string idlist);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
