/*
 * Business layer for members' personal details: each method hands its argument straight to the
 * data-access object and returns that object's result unchanged, with no checks of its own.
 */
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 会员个人资料
    /// </summary>
    public class MembersInfo
    {
        /// <summary>
        /// Made once per instance by the factory, and every method here goes through it.
        /// </summary>
        private readonly IMembersInfo dal = DataAccess.CreateMembersInfo();

        /// <summary>
        /// 增加一条数据，返回 UID
        /// </summary>
        public int Add(Model.MembersInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.MembersInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到会员的资料，没有时返回 null
        /// </summary>
        public Model.MembersInfo GetModel(int UID)
        {
            return dal.GetModel(UID);
        }
    }
}
