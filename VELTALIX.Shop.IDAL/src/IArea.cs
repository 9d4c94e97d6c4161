/*
 * Declares the Area lookups: one Model.Area by code, or a DataSet of rows selected by strWhere.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Area
    /// </summary>
    public interface IArea
    {
        Model.Area GetModel(int code);
        DataSet GetList(string strWhere);
    }
}
