using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DeathWebControls
{
    /// <summary>
    /// Button that opens the UpLoadFile page for a text box and puts the uploaded file's path into it.
    /// The page answers &lt;script&gt;returnValue='path'; self.close();&lt;/script&gt;: the button uses
    /// showModalDialog where it exists, else shows the page in an in-page iframe (where self.close()
    /// does nothing) and reads the frame's returnValue when it loads.
    /// </summary>
    public class UploadButton : WebControl
    {
        private const string ScriptKey = "DeathWebControls.UploadButton";

        private const string Script =
            "<script type=\"text/javascript\">\n" +
            "function dwcUpload(url, id) {\n" +
            "    var box = document.getElementById(id);\n" +
            "    if (window.showModalDialog) {\n" +
            "        var v = window.showModalDialog(url, null, 'dialogWidth:420px;dialogHeight:180px');\n" +
            "        if (v && box) { box.value = v; }\n" +
            "        return;\n" +
            "    }\n" +
            "    var d = document.createElement('div'), f = document.createElement('iframe');\n" +
            "    d.style.cssText = 'position:fixed;left:0;top:0;right:0;bottom:0;z-index:9999;background:rgba(0,0,0,.3)';\n" +
            "    f.style.cssText = 'display:block;width:420px;height:180px;margin:120px auto;background:#fff;border:1px solid #888';\n" +
            "    d.onclick = function (e) { if (e.target === d) { document.body.removeChild(d); } };\n" +
            "    f.onload = function () {\n" +
            "        var v; try { v = f.contentWindow.returnValue; } catch (x) { }\n" +
            "        if (typeof v === 'string' && v) { if (box) { box.value = v; } document.body.removeChild(d); }\n" +
            "    };\n" +
            "    f.src = url;\n" +
            "    d.appendChild(f);\n" +
            "    document.body.appendChild(d);\n" +
            "}\n" +
            "</script>\n";

        public UploadButton() : base(HtmlTextWriterTag.Input)
        {
        }

        /// <summary>ID of the text box (same naming container) that receives the uploaded path.</summary>
        public string TargetControl
        {
            get { return (string)ViewState["TargetControl"] ?? string.Empty; }
            set { ViewState["TargetControl"] = value; }
        }

        /// <summary>URL of UpLoadFile.aspx.</summary>
        public string UploadPage
        {
            get { return (string)ViewState["UploadPage"] ?? "~/UpLoadFile.aspx"; }
            set { ViewState["UploadPage"] = value; }
        }

        /// <summary>Folder to save into (passed as savepath; ends with "/"); empty uses the UserFiles setting.</summary>
        public string SavePath
        {
            get { return (string)ViewState["SavePath"] ?? string.Empty; }
            set { ViewState["SavePath"] = value; }
        }

        /// <summary>Allowed extensions, lower case, separated by "|".</summary>
        public string Exts
        {
            get { return (string)ViewState["Exts"] ?? ".jpg|.jpeg|.gif|.png|.bmp"; }
            set { ViewState["Exts"] = value; }
        }

        /// <summary>Caption of the button.</summary>
        public string Text
        {
            get { return (string)ViewState["Text"] ?? "上传"; }
            set { ViewState["Text"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Page == null || !Page.Items.Contains(ScriptKey))
            {
                if (Page != null)
                {
                    Page.Items[ScriptKey] = true;
                }
                writer.Write(Script);
            }
            base.Render(writer);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            string url = ResolveUrl(UploadPage);
            url += (url.IndexOf('?') < 0 ? "?" : "&") + "exts=" + HttpUtility.UrlEncode(Exts);
            if (SavePath.Length > 0)
            {
                url += "&savepath=" + HttpUtility.UrlEncode(SavePath);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dwcUpload('" + HttpUtility.JavaScriptStringEncode(url)
                + "', '" + HttpUtility.JavaScriptStringEncode(TargetClientId()) + "'); return false;");
            base.AddAttributesToRender(writer);
        }

        /// <summary>Client id of the target text box, or the given id when no such control is found.</summary>
        private string TargetClientId()
        {
            string id = TargetControl;
            if (id.Length == 0)
            {
                return id;
            }
            Control target = NamingContainer != null ? NamingContainer.FindControl(id) : null;
            if (target == null && Page != null)
            {
                target = Page.FindControl(id);
            }
            return target != null ? target.ClientID : id;
        }
    }
}
