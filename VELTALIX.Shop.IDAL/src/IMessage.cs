/*
 * Read-only message contract: a row count and a page of rows between two indexes.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Message
    /// </summary>
    public interface IMessage
    {
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
