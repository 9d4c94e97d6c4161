/*
 * Member data-access contract. Unlike the Add methods elsewhere in this layer, AddUser returns
 * bool rather than an int. Members are found by UID or by a string key, and can be paged with or
 * without a spreader UID.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Members
    /// </summary>
    public interface IMembers
    {
        int GetMaxId();
        bool AddUser(Model.Members model);
        bool Update(Model.Members model);
        Model.Members GetModel(int UID);
        Model.Members GetModelByUserNum(string signed);
        string GetSpreader(int UID);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
        /// <summary>
        /// Takes the same arguments as GetListByPage plus an int spreaderUID.
        /// </summary>
        DataSet GetListByPager(string strWhere, string orderby, int startIndex, int endIndex, int spreaderUID);
    }
}
