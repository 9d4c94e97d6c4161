/*
 * Business-layer wrapper for provincial sales commission records. Bulk delete, count and paged
 * list each forward unchanged to one data-access object from the DataAccess factory.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 省级销售提成
    /// </summary>
    public class ProvinceTotal
    {
        private readonly IProvinceTotal dal = DataAccess.CreateProvinceTotal();

        /// <summary>批量删除数据</summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }

        /// <summary>获取记录总数</summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>分页获取数据列表（行号从 1 起，含两端）</summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // With 10 rows per page, page 4 is startIndex 31 to endIndex 40.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
