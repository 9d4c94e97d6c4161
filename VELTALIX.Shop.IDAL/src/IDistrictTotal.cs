/*
 * Delete-and-page contract for district totals. It counts the rows that match a where string, then
 * fetches a slice between a start and an end index.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DistrictTotal
    /// </summary>
    public interface IDistrictTotal
    {
        bool DeleteList(string idlist);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
