/*
 * Operation-record contract with full create, update, delete and query. Its ids are int, unlike
 * the long ids of IPowerToRoles.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Operation
    /// </summary>
    public interface IOperation
    {
        int Add(Model.Operation model);
        bool Update(Model.Operation model);
        bool Delete(int id);
        bool DeleteList(string idlist);
        Model.Operation GetModel(int id);
        DataSet GetList(string strWhere);
    }
}
