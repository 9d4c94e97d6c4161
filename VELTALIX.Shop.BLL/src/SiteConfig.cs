using VELTALIX.Shop.DALFactory;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.BLL
{
    /// <summary>
    /// 站点配置
    /// </summary>
    public class SiteConfig
    {
        private readonly ISiteConfig dal = DataAccess.CreateSiteConfig();

        /// <summary>
        /// 当前配置行的ID（最大的 ID）
        /// </summary>
        public int GetMaxId()
        {
            // The current row is the one with the highest ID. A row added later with a larger ID
            // therefore becomes current.
            return dal.GetMaxId();
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.SiteConfig model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.SiteConfig GetModel(int ID)
        {
            // Pass the result of GetMaxId here to read the current settings.
            return dal.GetModel(ID);
        }
    }
}
