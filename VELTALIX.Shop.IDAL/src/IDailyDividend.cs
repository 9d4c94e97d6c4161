/*
 * Declares update, lookup by ID, filtered counting and paged listing for Model.DailyDividend; this
 * interface has no add or delete.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 DailyDividend
    /// </summary>
    public interface IDailyDividend
    {
        bool Update(Model.DailyDividend model);
        Model.DailyDividend GetModel(int ID);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
