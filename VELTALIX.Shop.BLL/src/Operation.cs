/*
 * Create, read, update and delete for permission operations. Each method forwards its arguments
 * unchanged to a data-access object that the DataAccess factory builds with the instance, so
 * results and exceptions come straight from that object.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 权限操作
    /// </summary>
    public class Operation
    {
        private readonly IOperation dal = DataAccess.CreateOperation();

        /// <summary>增加一条数据，返回新的id</summary>
        public int Add(Model.Operation model)
        {
            return dal.Add(model);
        }

        /// <summary>更新一条数据</summary>
        public bool Update(Model.Operation model)
        {
            return dal.Update(model);
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>批量删除数据</summary>
        public bool DeleteList(string idlist)
        {
            // The id list goes to the data layer as given; this layer neither splits nor checks
            // it.
            return dal.DeleteList(idlist);
        }

        /// <summary>得到一个对象实体，没有时为 null</summary>
        public Model.Operation GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
