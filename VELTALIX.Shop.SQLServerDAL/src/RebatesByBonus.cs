/*
 * Maintains member rebate accounts in RebatesByBonus and reads the daily rebate lines kept in
 * UserConsumption. UpRebated adds each starred member's share of a day's bonus to Rebated, Update
 * writes back the balance and withdrawn total, and GetModelByUserID loads one account. The count
 * and page methods for daily lines take their filter from DayBonusWhere. Both bind @time even when
 * that filter does not use it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 RebatesByBonus（会员返利账户）；每日返利明细在 UserConsumption
    /// </summary>
    public class RebatesByBonus : IRebatesByBonus
    {
        /// <summary>
        /// 更新余额与已提现金额
        /// </summary>
        public bool Update(Model.RebatesByBonus model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@Rebated", SqlDbType.Decimal, 9),
                new SqlParameter("@TotalOut", SqlDbType.Decimal, 9),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.Rebated;
            parameters[1].Value = model.TotalOut;
            parameters[2].Value = model.ID;
            // UpdateTime is stamped by the server; Stars and UserID are not changed by this
            // statement.
            return DbHelperSQL.ExecuteSql("update RebatesByBonus set Rebated=@Rebated,TotalOut=@TotalOut,UpdateTime=getdate() where ID=@ID", parameters) > 0;
        }

        /// <summary>
        /// 得到会员的返利账户，没有时返回 null
        /// </summary>
        public Model.RebatesByBonus GetModelByUserID(int UserID)
        {
            SqlParameter parameter = new SqlParameter("@UserID", SqlDbType.Int, 4);
            parameter.Value = UserID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from RebatesByBonus where UserID=@UserID", parameter);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            // Only ID, Rebated and TotalOut are read, so the other properties of the returned
            // model stay at their defaults.
            Model.RebatesByBonus model = new Model.RebatesByBonus();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["Rebated"] != DBNull.Value) model.Rebated = Convert.ToDecimal(row["Rebated"]);
            if (row["TotalOut"] != DBNull.Value) model.TotalOut = Convert.ToDecimal(row["TotalOut"]);
            return model;
        }

        /// <summary>
        /// 发放某日的分红：bonus 为当日分红总额，持星会员按星数分得，记入 Rebated；
        /// 返回受影响的会员数。Date 为分红所属日期，当日明细由 ReturnByDay.UpDayMoney 记入 UserConsumption
        /// </summary>
        public int UpRebated(string bonus, string Date)
        {
            SqlParameter parameter = new SqlParameter("@bonus", SqlDbType.Decimal, 9);
            // decimal.Parse uses the current culture and throws on text that is not a number.
            parameter.Value = decimal.Parse(bonus);
            // Each member with Stars>0 gets round(Stars*bonus/total stars,2); with a bonus of 100
            // and three members holding one star each, each gets 33.33, so 99.99 is paid in all.
            // With no starred member the where clause matches nothing, so nothing is divided. The
            // return value is the count ExecuteSql gives back.
            return DbHelperSQL.ExecuteSql("update RebatesByBonus set Rebated=isnull(Rebated,0)+round(Stars*@bonus/(select sum(Stars) from RebatesByBonus where Stars>0),2),UpdateTime=getdate() where Stars>0", parameter);
        }

        /// <summary>
        /// 某日（time 形如 yyyy/MM/dd，空串为不限）每日返利明细的条数
        /// </summary>
        public int GetDayBonusPageCount(string strWhere, string time)
        {
            SqlParameter parameter = new SqlParameter("@time", SqlDbType.VarChar, 10);
            // A null time is sent as an empty string.
            parameter.Value = time ?? "";
            object obj = DbHelperSQL.GetSingle("select count(1) from UserConsumption T where " + DayBonusWhere(strWhere, time), parameter);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 分页获取某日每日返利明细（UserConsumption 中 RebatesByDay>=0 且 SpreadID=0 的行），
        /// startIndex 与 endIndex 为从 1 起的行号（含两端）
        /// </summary>
        public DataSet GetDayBonusByPage(string strWhere, string time, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // A non-blank orderby is used after trimming and must refer to UserConsumption through
            // the alias T.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby.Trim());
            strSql.Append(") AS Row, T.* from UserConsumption T WHERE " + DayBonusWhere(strWhere, time));
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@time", SqlDbType.VarChar, 10),
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = time ?? "";
            parameters[1].Value = startIndex;
            parameters[2].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 每日返利明细的条件：调用者的条件、返利行、日期（参数 @time）
        /// </summary>
        private string DayBonusWhere(string strWhere, string time)
        {
            string where = "T.RebatesByDay>=0 and T.SpreadID=0";
            // Style 111 renders UpdateTime as yyyy/mm/dd, ten characters, so time must be a
            // four-digit year, month and day separated by slashes to match.
            if (!string.IsNullOrEmpty(time) && time.Trim() != "")
            {
                where += " and CONVERT(varchar(10),T.UpdateTime,111)=@time";
            }
            // The caller's strWhere is wrapped in parentheses so an or inside it cannot get around
            // the fixed rebate-line conditions.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                where += " and (" + strWhere + ")";
            }
            return where;
        }
    }
}
