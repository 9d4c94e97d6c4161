/*
 * Site-configuration contract: GetMaxId, update, and fetch by ID. It has no add.
 */
namespace VELTALIX.Shop.IDAL
{
    /// <summary>
    /// 接口层 SiteConfig
    /// </summary>
    public interface ISiteConfig
    {
        int GetMaxId();
        bool Update(Model.SiteConfig model);
        Model.SiteConfig GetModel(int ID);
    }
}
