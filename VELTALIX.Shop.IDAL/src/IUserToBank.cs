/*
 * Per-user bank-binding contract: add, update, Exists by user ID, and a fetch by user ID and an
 * int type.
 */
namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 UserToBank
    /// </summary>
    public interface IUserToBank
    {
        int Add(Model.UserToBank model);
        bool Update(Model.UserToBank model);
        bool Exists(int userID);
        Model.UserToBank GetModelByUserIDAndType(int userID, int userType);
    }
}
