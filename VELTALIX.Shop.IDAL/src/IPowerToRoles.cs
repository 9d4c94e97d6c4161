/*
 * Contract for role-to-power links. Delete and GetModel are keyed by long IDs, while Add still
 * returns int.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 PowerToRoles
    /// </summary>
    public interface IPowerToRoles
    {
        int Add(Model.PowerToRoles model);
        bool Update(Model.PowerToRoles model);
        bool Delete(long ID);
        bool DeleteList(string idlist);
        Model.PowerToRoles GetModel(long ID);
        DataSet GetList(string strWhere);
        /// <summary>
        /// Takes a whole model rather than a key and returns a long, the key type used by Delete
        /// and GetModel.
        /// </summary>
        long SelectId(Model.PowerToRoles model);
    }
}
