/*
 * Saves one posted image file under a configured virtual folder, or under a query-string subfolder
 * that resolves inside it. Page_Load picks the folder and maps it to the physical path in _fpath.
 * The upload click adds a new file name and calls SaveAs, which checks the file's extension
 * against both the query's exts list and the fixed image list. On success the page script sets
 * returnValue to the virtual path and closes the window; otherwise it shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace DeathWebControls
{
    public class UpLoadFile : System.Web.UI.Page
    {
        private string _savePath = System.Configuration.ConfigurationManager.AppSettings["UserFiles"];//保存路径

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button btnUpload;

        public String SavePath
        {
            set { _savePath = value; }
            get { return _savePath; }
        }
        private string _fpath = null;

        /// <summary>
        /// The file types that may be saved at all; the exts the caller passes can only narrow them.
        /// </summary>
        private const string AllowedExts = ".jpg|.jpeg|.gif|.png|.bmp";

        /// <summary>
        /// Whether the virtual folder path lies inside the virtual folder root.
        /// </summary>
        private bool InFolder(string path, string root)
        {
            // Both paths get a trailing separator so that a sibling folder such as /UserFilesX
            // does not pass as inside /UserFiles; the ordinal comparison is case-sensitive.
            string folder = Path.GetFullPath(Server.MapPath(path)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return folder.StartsWith(Path.GetFullPath(Server.MapPath(root)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Request.QueryString["savepath"]) && InFolder(Request.QueryString["savePath"], _savePath))
            {
                _savePath = Request.QueryString["savePath"];
            }
            // On submit the button's click handler is replaced so it returns false and its label
            // changes, so a second click cannot post the file again.
            form1.Attributes.Add("onsubmit", "var btn = document.getElementById('" + btnUpload.ClientID + "');btn.onclick=function(){return false;};btn.value='上传中...'");
            _fpath = Server.MapPath(_savePath);
        }
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            HttpPostedFile upfile = HttpContext.Current.Request.Files[0];//上传的文件
            string fileName = GetFileName(upfile.FileName);//得到新的文件名
            // _fpath holds the mapped folder set in Page_Load, which runs before this click
            // handler.
            _fpath = System.IO.Path.Combine(_fpath, fileName);
            if (SaveAs(_fpath))
            {
                this.Response.Write("<script>returnValue='" + HttpUtility.JavaScriptStringEncode(_savePath + fileName) + "'; self.close();</script>");
            }
            else
            {
                this.Response.Write("<script>alert('上传失败,不允许上传这类格式的文件');</script>");
            }
        }

        //获得新的文件名
        private string GetFileName(string filename)
        {
            // A 14-digit timestamp plus a 32-hex-digit GUID keeps names unique; the original
            // extension is kept with its case unchanged.
            return DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + Path.GetExtension(filename);
        }

        private bool SaveAs(string fpath)
        {
            if (HttpContext.Current.Request.Files.Count > 0)
            {
                HttpPostedFile upfile = HttpContext.Current.Request.Files[0];//上传的文件
                string[] exts = Request.QueryString["exts"].Split('|');//允许的文件格式
                string currExtName = Path.GetExtension(upfile.FileName);//上传的文件的格式
                bool notAllowed = true;

                foreach (string extName in exts)
                {
                    // An extension passes only if it is in both lists; the upload's extension is
                    // lowercased but the exts entries are not, so ".PNG" in exts never matches.
                    if (extName == currExtName.ToLower() && Array.IndexOf(AllowedExts.Split('|'), extName) >= 0)
                    {
                        notAllowed = false;
                        break;
                    }
                }

                if (notAllowed)
                {
                    return false;
                }

                upfile.SaveAs(fpath);
                return true;
            }
            return false;
        }
    }
}
