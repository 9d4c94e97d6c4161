/*
 * Daily dividend rows can be read, counted, paged and settled through the data layer that
 * DataAccess creates. No add or delete is offered, so rows are only changed when an operator
 * settles them.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 每日分红
    /// </summary>
    public class DailyDividend
    {
        private readonly IDailyDividend dal = DataAccess.CreateDailyDividend();

        /// <summary>更新结算信息（AdjustmentBonus、Staus、OperBy、OperTime）</summary>
        public bool Update(Model.DailyDividend model)
        {
            // Read the row with GetModel, set the settlement fields on it, then pass it back here.
            return dal.Update(model);
        }

        /// <summary>得到一个对象实体，没有时为 null</summary>
        public Model.DailyDividend GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>获取记录总数</summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>分页获取数据列表（行号从 1 起，含两端）</summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Example: page 3 at 10 rows per page means startIndex 21 and endIndex 30.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
