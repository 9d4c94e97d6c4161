using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 返利提现申请；查询以 T 为表别名
    /// </summary>
    public class ReturnFromBonus
    {
        /// <summary>
        /// The field is assigned once when the object is built. Every method forwards to it, so
        /// this layer adds no checks, and null or empty arguments reach the data layer unchanged.
        /// </summary>
        private readonly IReturnFromBonus dal = DataAccess.CreateReturnFromBonus();

        /// <summary>
        /// 增加一条申请，返回新ID
        /// </summary>
        public int Add(Model.ReturnFromBonus model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.ReturnFromBonus model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.ReturnFromBonus GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 获得全部符合条件的申请
        /// </summary>
        public DataSet GetOrderList(string strWhere)
        {
            // No row limit applies in this layer, so the size of the result depends only on
            // strWhere.
            return dal.GetOrderList(strWhere);
        }

        /// <summary>
        /// 分页获取申请列表（行号从 1 起）
        /// </summary>
        public DataSet GetOrderList(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // startIndex and endIndex are row numbers, not a page number and size. Page 2 at 10
            // per page starts at row 11.
            return dal.GetOrderList(strWhere, orderby, startIndex, endIndex);
        }
    }
}
