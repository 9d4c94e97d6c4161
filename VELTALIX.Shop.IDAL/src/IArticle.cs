/*
 * Declares data access for Model.Article: add, update, deletion by an id list, lookup by ID, and
 * filtered counting and paged DataSet listing.
 */
using System.Data;

namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 Article
    /// </summary>
    public interface IArticle
    {
        int Add(Model.Article model);
        bool Update(Model.Article model);
        bool DeleteList(string idlist);
        Model.Article GetModel(int ID);
        int GetRecordCount(string strWhere);
        DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
    }
}
