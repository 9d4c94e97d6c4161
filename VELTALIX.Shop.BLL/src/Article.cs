/*
 * Article calls are passed straight to the IArticle implementation that DataAccess supplies, with
 * nothing checked or changed on the way. Paging and counting take the same raw where-condition, so
 * a list page calls GetRecordCount and GetListByPage with one strWhere.
 */
using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 文章（公告、新闻、静态内容）
    /// </summary>
    public class Article
    {
        /// <summary>
        /// Created once per Article instance, and shared by every method below.
        /// </summary>
        private readonly IArticle dal = DataAccess.CreateArticle();

        /// <summary>
        /// 增加一条数据，返回新ID
        /// </summary>
        public int Add(Model.Article model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Article model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is a single comma-separated string, for example "0,3,5".
            return dal.DeleteList(idlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Article GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // Example: 45 matching rows at 20 per page give 3 pages.
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 分页获取数据列表（行号从 1 起）
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Rows 21 to 40 make up page 2 when there are 20 rows per page.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
    }
}
