using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.SiteConfig
{
    public partial class Edit : ManagePage
    {
        BLL.SiteConfig sc = new BLL.SiteConfig();
        private Model.SiteConfig Msc;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("站点配置","浏览");
                // This reloads on each postback, so btnSave_Click updates the current highest-id
                // row rather than a model kept from an earlier request.
                Msc = sc.GetModel(sc.GetMaxId());
                if (!Page.IsPostBack)
                    BindWebConfig();
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        private void BindWebConfig()
        {
            // With no row, the form stays empty. A later save then fails on the null model and
            // lands in the catch, which redirects.
            if (Msc != null)
            {
                txtSiteTitle.Text = Msc.SiteTitle;
                txtTel.Text = Msc.Tel;
                txtFax.Text = Msc.Fax;
                txtEmail.Text = Msc.Email;
                txtLogoPath.Text = Msc.LogoPath;
                txtCopyRight.Text = Msc.CopyRight;
                txtMeteInfo.Text = Msc.MeteInfo;
                txtMeteKey.Text = Msc.MeteKey;
                txtSiteDomian.Text = Msc.SiteDomian;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Every field is overwritten from its text box, so a field cleared in the form is
                // saved as an empty string.
                CheckPower("站点配置","修改");
                Msc.SiteTitle = txtSiteTitle.Text.Trim();
                Msc.Tel = txtTel.Text.Trim();
                Msc.Fax = txtFax.Text.Trim();
                Msc.Email = txtEmail.Text.Trim();
                Msc.LogoPath = txtLogoPath.Text.Trim();
                Msc.CopyRight = txtCopyRight.Text.Trim();
                Msc.MeteInfo = txtMeteInfo.Text.Trim();
                Msc.MeteKey = txtMeteKey.Text.Trim();
                Msc.SiteDomian = txtSiteDomian.Text.Trim();
                if (sc.Update(Msc))
                {
                    MessageBox.Show(this, "修改成功！");
                }
                else
                {
                    MessageBox.Show(this, "修改失败！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
    }
}
