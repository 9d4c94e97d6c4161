/*
 * Per-member info contract keyed by UID. It adds, updates and fetches one record, and has no
 * delete.
 */
namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 MembersInfo
    /// </summary>
    public interface IMembersInfo
    {
        int Add(Model.MembersInfo model);
        bool Update(Model.MembersInfo model);
        Model.MembersInfo GetModel(int UID);
    }
}
