/*
 * Bonus record page of the user center; Page_Load is empty, so nothing is loaded or checked in
 * code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;
using Web.Shop.Data;

namespace Web.Shop.UserCenter
{
    /// <summary>
    /// 奖金记录
    /// </summary>
    public partial class BonusRecord : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
