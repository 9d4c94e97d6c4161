using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Storefront members.
    /// </summary>
    public class Members
    {
        private readonly IMembers dal = DataAccess.CreateMembers();

        /// <summary>
        /// The highest UID in use (0 when none); a new member takes GetMaxId()+1.
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// Adds the member with the UID it carries.
        /// </summary>
        public bool AddUser(Model.Members model)
        {
            return dal.AddUser(model);
        }

        public bool Update(Model.Members model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// The member with this UID, or null.
        /// </summary>
        public Model.Members GetModel(int UID)
        {
            return dal.GetModel(UID);
        }

        /// <summary>
        /// The member with this member number (Signed), or null.
        /// </summary>
        public Model.Members GetModelByUserNum(string userNum)
        {
            return dal.GetModelByUserNum(userNum);
        }

        /// <summary>
        /// The member number of whoever referred the member with this UID; "" when none.
        /// </summary>
        public string GetSpreader(int UID)
        {
            return dal.GetSpreader(UID);
        }

        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// Like GetListByPage, among the members the member spreaderUID referred.
        /// </summary>
        public DataSet GetListByPager(string strWhere, string orderby, int startIndex, int endIndex, int spreaderUID)
        {
            return dal.GetListByPager(strWhere, orderby, startIndex, endIndex, spreaderUID);
        }
    }
}
