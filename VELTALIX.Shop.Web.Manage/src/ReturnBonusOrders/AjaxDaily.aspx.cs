/*
 * Handles an AJAX call that applies an adjustment bonus to one daily dividend record and replies
 * with a single code. It writes 1 when done, 0 when an update fails, and -1 when the record's
 * Staus is already true. It writes 2 on any exception, including a failed permission check or a
 * missing AdminName in the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ReturnBonusOrders
{
    public partial class AjaxDaily : ManagePage
    {
        private DailyDividend dd = new DailyDividend();
        private Model.DailyDividend Ent_dd = new Model.DailyDividend();
        private RebatesByBonus rb = new RebatesByBonus();
        private ReturnByDay rbd = new ReturnByDay();
        protected void Page_Load(object sender, EventArgs e)
        {
            string bonus = Request["AdjustmentBonus"];
            string Date = Request["Date"];
            string id = Request["ID"];
            try
            {
                CheckPower("每日返利", "修改");
                Ent_dd = dd.GetModel(Convert.ToInt32(id));
                Ent_dd.OperBy = Session["AdminName"].ToString();
                Ent_dd.OperTime = DateTime.Now;
                Ent_dd.AdjustmentBonus = Convert.ToDecimal(bonus);

                // Staus is set and saved before the rebate update, so a second request sees true
                // and gets -1. If UpRebated changes no rows, the flag is set back to false and
                // saved again.
                if (Ent_dd.Staus == false)
                {
                    Ent_dd.Staus = true;
                    bool isUp = dd.Update(Ent_dd);
                    if (!isUp)
                    {
                        Response.Write("0");
                        return;
                    }
                    isUp = rb.UpRebated(bonus, Date) > 0;
                    if (isUp)
                    {
                        // These follow-up calls run only after UpRebated reports changed rows, and
                        // their results do not change the reply.
                        rbd.UpDayMoney(bonus, Date);
                        rbd.UpStatus();
                        rbd.UpStars();
                        Response.Write("1");
                    }
                    else
                    {
                        Ent_dd.Staus = false;
                        dd.Update(Ent_dd);
                        Response.Write("0");//修改错误
                    }
                }
                else//重复提交
                {
                    Response.Write("-1");
                }
            }
            catch (Exception ex)
            {
                Response.Write("2");//修改错误
            }
        }
    }
}
