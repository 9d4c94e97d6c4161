/*
 * Reads site messages for paged display. The count call and the page call both forward to one
 * data-access object from the DataAccess factory.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 站内消息
    /// </summary>
    public class Message
    {
        private readonly IMessage dal = DataAccess.CreateMessage();

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 分页获取数据列表（行号从 1 起）
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Pass the same strWhere given to GetRecordCount so the page count and rows agree.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
