using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Payees' bank accounts (UserType 0 agent or member, 2 salesman).
    /// </summary>
    public class UserToBank
    {
        private readonly IUserToBank dal = DataAccess.CreateUserToBank();

        /// <summary>
        /// Adds an account; returns its new ID.
        /// </summary>
        public int Add(Model.UserToBank model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Writes the account of the payee (UserID, UserType) the model names.
        /// </summary>
        public bool Update(Model.UserToBank model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Whether the agent or member (UserType 0) with this ID has an account.
        /// </summary>
        public bool Exists(int userID)
        {
            return dal.Exists(userID);
        }

        /// <summary>
        /// The account of the payee (userID, userType), or null.
        /// </summary>
        public Model.UserToBank GetModelByUserIDAndType(int userID, int userType)
        {
            return dal.GetModelByUserIDAndType(userID, userType);
        }
    }
}
