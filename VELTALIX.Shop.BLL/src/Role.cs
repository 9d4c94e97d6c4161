using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 角色
    /// </summary>
    public class Role
    {
        /// <summary>
        /// The field is assigned once per instance. All calls go through IRole, so this class holds
        /// no state of its own beyond it.
        /// </summary>
        private readonly IRole dal = DataAccess.CreateRole();

        /// <summary>增加一条数据，返回新的ID</summary>
        public int Add(Model.Role model)
        {
            return dal.Add(model);
        }

        /// <summary>更新一条数据（按 ID 改 RName、Intro），有行改动时为 true</summary>
        public bool Update(Model.Role model)
        {
            // False also covers an ID that matches no row, since no row changed.
            return dal.Update(model);
        }

        /// <summary>批量删除数据</summary>
        public bool DeleteList(string idlist)
        {
            // idlist is handed on as one string. It is neither split nor checked here, and its
            // format is set by the data layer.
            return dal.DeleteList(idlist);
        }

        /// <summary>得到一个对象实体，没有时为 null</summary>
        public Model.Role GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>获取记录总数</summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>分页获取数据列表（行号从 1 起，含两端）</summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Both ends are included, so page 3 at 20 per page is startIndex 41, endIndex 60.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
