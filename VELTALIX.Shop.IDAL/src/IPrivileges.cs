/*
 * Privilege contract: add, update, bulk delete and queries, separate count and paging for the
 * power list, and CheckPower, a bool check that takes a role ID plus a resource name and an
 * operation name.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Privileges
    /// </summary>
    public interface IPrivileges
    {
        int Add(Model.Privileges model);
        bool Update(Model.Privileges model);
        bool DeleteList(string idlist);
        Model.Privileges GetModel(int ID);
        DataSet GetList(string strWhere);
        int GetPowerRecordCount(string strWhere);
        DataSet GetPowerListByPage(string strWhere, string orderby, int startIndex, int endIndex);
        bool CheckPower(int roleId, string resourceName, string operationName);
    }
}
