/*
 * Lists enabled agents in one of two panels, each with its own repeater and pager, chosen by the
 * query value t ("0" by default, or "1"). On first load Page_Load saves the type in view state and
 * binds. The pagers' PageChanged handlers read that saved type back, so later pages use the same
 * filter without the query string. rptBind turns the active pager's current page into an inclusive
 * row range and asks the Agent business object for the total count and for that slice.
 */
using System;
using System.Configuration;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

namespace Web.Shop
{
    public partial class ShopList : System.Web.UI.Page
    {
        public string img_host = ConfigurationManager.AppSettings["ImgHost"];

        /// <summary>
        /// View state key under which the list type is kept across postbacks.
        /// </summary>
        private const string vsKey = "a";

        protected void Page_Load(object sender, EventArgs e)
        {
            string type = "0";
            if (!String.IsNullOrEmpty(Request.QueryString["t"]))
            {
                type = Request.QueryString["t"];
            }

            // Any t other than "0" or "1" leaves both panels as the markup sets them, and rptBind
            // then binds neither repeater.
            if (type == "0")
            {
                Panel1.Visible = true;
                Panel2.Visible = false;
            }

            if (type == "1")
            {
                Panel2.Visible = true;
                Panel1.Visible = false;
            }

            if (!IsPostBack)
            {
                // Saved here because pager postbacks carry no query string, and the handlers below
                // need the type to rebuild the same where clause.
                this.ViewState[vsKey] = type;
                rptBind(type);
            }
        }

        /// <summary>
        /// 绑定数据列表
        /// </summary>
        private void rptBind(string type)
        {
            VELTALIX.Shop.BLL.Agent aBll = new VELTALIX.Shop.BLL.Agent();
            // The type goes through int.Parse before it is joined into the where clause, so only
            // an integer reaches the filter text.
            string _strWhere = "IsEnable=1 and IsEnLm=" + int.Parse(type) + "";
            string _order = "sortNum desc";
            Wuqi.Webdiyer.AspNetPager pager = type == "1" ? Pager1 : Pager;
            // These are 1-based inclusive row bounds. For example, page 3 with PageSize 10 gives
            // indexPage 21 and toPage 30.
            int indexPage = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int toPage = pager.CurrentPageIndex * pager.PageSize;

            // The record count must be set on the same pager that is being used for paging, so
            // that it can compute its page links.
            pager.RecordCount = aBll.GetRecordCount(_strWhere);

            if (type == "0")
            {
                rptShop.DataSource = aBll.GetListByPage(_strWhere, _order, indexPage, toPage);

                rptShop.DataBind();

                if (rptShop.Items.Count == 0)
                {
                    LiteralTips.Text = "对不起，暂时没有数据！";
                }

            }

            if (type == "1")
            {
                rptShop1.DataSource = aBll.GetListByPage(_strWhere, _order, indexPage, toPage);
                rptShop1.DataBind();

                if (rptShop1.Items.Count == 0)
                {
                    LiteralTip1.Text = "对不起，暂时没有数据！";
                }
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Rebinds using the type that Page_Load stored, so moving to another page keeps the
            // same IsEnLm filter.
            this.rptBind((this.ViewState[vsKey] == null) ? "" : ((string)this.ViewState[vsKey]));
        }

        protected void Pager1_PageChanged(object sender, EventArgs e)
        {
            this.rptBind((this.ViewState[vsKey] == null) ? "" : ((string)this.ViewState[vsKey]));
        }
    }
}
