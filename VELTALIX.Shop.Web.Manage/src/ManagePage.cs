using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage
{
    public class ManagePage : System.Web.UI.Page
    {
        protected override void OnLoad(EventArgs e)
        {
            this.Load += new EventHandler(ManagePage_Load);
            base.OnLoad(e);
        }

        private void ManagePage_Load(object sender, EventArgs e)
        {
            if (Session["AdminId"] == null)
            {
               Response.Redirect("../login.aspx");
            }
        }
        protected void CheckPower(string Rname,string Oper)
        {
            if (Session["AdminID"] != null)
            {
                int adminId = int.Parse(Session["AdminID"].ToString());
                BLL.Admin admin = new BLL.Admin();
                Model.Admin Ent_admin = new Model.Admin();

                BLL.Privileges BLL_privileges = new BLL.Privileges();
                if (Ent_admin != null)
                {
                    Ent_admin = admin.GetModel(adminId);
                    int roleid = Ent_admin.RoleID;
                    if (!BLL_privileges.CheckPower(roleid,Rname, Oper))
                    {
                        throw new Exception("权限不足");
                    }
                }
            }
            else
            {
                throw new Exception("登录超时！");
            }
        }

        /// <summary>
        /// Throws unless the request was sent by a page of this site: its Origin, or else its Referer, names this
        /// site's scheme, host and port. So a link or form on another site cannot make an admin's browser delete.
        /// </summary>
        protected void CheckReferrer()
        {
            string from = Request.Headers["Origin"] ?? (Request.UrlReferrer == null ? null : Request.UrlReferrer.GetLeftPart(UriPartial.Authority));
            if (from != Request.Url.GetLeftPart(UriPartial.Authority))
            {
                throw new Exception("非法进入");
            }
        }

        /// <summary>
        /// A DataView RowFilter keeping the rows whose column holds the keyword; quotes, brackets and the
        /// wildcards * and % in the keyword are taken as plain characters.
        /// </summary>
        protected static string LikeFilter(string column, string keyword)
        {
            return column + " like '%" + Regex.Replace(keyword, @"[\[\]*%]", "[$0]").Replace("'", "''") + "%'";
        }
    }
}
