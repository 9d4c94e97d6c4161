using System.Data;
using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// Provinces, cities and districts.
    /// </summary>
    public class Area
    {
        private readonly IArea dal = DataAccess.CreateArea();

        /// <summary>
        /// The area with this Code, or null.
        /// </summary>
        public Model.Area GetModel(int code)
        {
            return dal.GetModel(code);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
