/*
 * Maintains back-office menu resources. Create, update, bulk delete, lookup, list, count and paged
 * list each forward to one data-access object that the DataAccess factory builds when this class
 * is instantiated.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 资源（后台菜单）
    /// </summary>
    public class Resource
    {
        private readonly IResource dal = DataAccess.CreateResource();

        /// <summary>增加一条数据，返回新的id</summary>
        public int Add(Model.Resource model)
        {
            return dal.Add(model);
        }

        /// <summary>更新一条数据</summary>
        public bool Update(Model.Resource model)
        {
            return dal.Update(model);
        }

        /// <summary>批量删除数据</summary>
        public bool DeleteList(string idlist)
        {
            // The ID list is passed through as one string, with no splitting or checking here.
            return dal.DeleteList(idlist);
        }

        /// <summary>得到一个对象实体，没有时为 null</summary>
        public Model.Resource GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>获取记录总数</summary>
        public int GetRecordCount(string strWhere)
        {
            // Use the same strWhere as GetListByPage. For 45 matching rows at 20 per page that
            // gives 3 pages, and the last page holds rows 41 to 45.
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>分页获取数据列表（行号从 1 起，含两端）</summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
