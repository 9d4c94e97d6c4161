using System;
using System.IO;
using System.Web;

namespace VELTALIX.Shop.Common
{
    /// <summary>
    /// Removes uploaded files.
    /// </summary>
    public static class UpFileLoad
    {
        /// <summary>
        /// Deletes the file at each path, if it exists. A path may be virtual ("/UserFiles/a.jpg",
        /// "~/UserFiles/a.jpg") or physical; several may be given separated by "|".
        /// </summary>
        public static void DelPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            foreach (string part in path.Split('|'))
            {
                string file = part.Trim();
                if (file.Length == 0)
                {
                    continue;
                }
                string physical = MapToFile(file);
                if (physical != null)
                {
                    File.Delete(physical);
                }
            }
        }

        /// <summary>
        /// The physical file the path names, trying it as a virtual path first; null when no such file exists.
        /// </summary>
        private static string MapToFile(string path)
        {
            HttpContext context = HttpContext.Current;
            if (context != null && (path.StartsWith("/") || path.StartsWith("~")))
            {
                try
                {
                    string mapped = context.Server.MapPath(path);
                    if (File.Exists(mapped))
                    {
                        return mapped;
                    }
                }
                catch (HttpException)
                {
                    // not a path inside the site
                }
            }
            return File.Exists(path) ? path : null;
        }
    }
}
