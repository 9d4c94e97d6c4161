/*
 * Thin static wrapper over the ASP.NET application cache, HttpRuntime.Cache, giving DataAccess a
 * get and set keyed by string; entries stay for the application's lifetime unless the runtime
 * evicts them.
 */
using System.Web;
using System.Web.Caching;

namespace VELTALIX.Shop.DALFactory
{
    public class DataCache
    {
        /// <summary>
        /// 根据CacheKey获得Cache
        /// </summary>
        public static object GetCache(string CacheKey)
        {
            Cache objCache = HttpRuntime.Cache;

            return objCache[CacheKey];
        }
        /// <summary>
        /// 设置当前应用程序指定CacheKey的Cache值
        /// </summary>
        public static void SetCache(string CacheKey, object objObject)
        {
            Cache objCache = HttpRuntime.Cache;
            objCache.Insert(CacheKey, objObject);
        }
    }
}
