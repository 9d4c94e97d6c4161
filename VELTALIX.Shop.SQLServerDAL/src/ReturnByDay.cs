using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 ReturnByDay：每日分红按会员的分配记录。
    /// A member's share of a day's bonus is bonus * Stars / (sum of Stars of all members with Stars>0),
    /// Stars being RebatesByBonus.Stars, the member's stars still earning dividends.
    /// </summary>
    public class ReturnByDay : IReturnByDay
    {
        /// <summary>
        /// 当日每位会员分得的分红（行 Status=0），并记入会员的返利记录 UserConsumption（SpreadID=0）
        /// </summary>
        public void UpDayMoney(decimal bonus, DateTime date)
        {
            string strSql = "insert into ReturnByDay(UserID,Stars,DayMoney,ReturnDate,Status,AddTime)"
                + " select UserID,Stars,round(Stars*@Bonus/(select sum(Stars) from RebatesByBonus where Stars>0),2),@ReturnDate,0,getdate()"
                + " from RebatesByBonus where Stars>0";
            SqlParameter[] parameters = {
                new SqlParameter("@Bonus", SqlDbType.Decimal, 9),
                new SqlParameter("@ReturnDate", SqlDbType.DateTime)
            };
            parameters[0].Value = bonus;
            parameters[1].Value = date;
            DbHelperSQL.ExecuteSql(strSql, parameters);

            strSql = "insert into UserConsumption(UserID,RebatesByDay,SpreadID,UpdateTime)"
                + " select UserID,DayMoney,0,ReturnDate from ReturnByDay where Status=0 and ReturnDate=@ReturnDate";
            SqlParameter dateParameter = new SqlParameter("@ReturnDate", SqlDbType.DateTime);
            dateParameter.Value = date;
            DbHelperSQL.ExecuteSql(strSql, dateParameter);
        }

        /// <summary>
        /// 把已分配的分红记录标为已结算（Status 0 -> 1）
        /// </summary>
        public void UpStatus()
        {
            DbHelperSQL.ExecuteSql("update ReturnByDay set Status=1 where Status=0");
        }

        /// <summary>
        /// 按会员累计分得的分红减少其有效星数：每颗星代表 TotalSpend/TotalStars 的消费，
        /// 累计分红达到多少颗星所代表的消费，就用掉多少颗星；累计分红达到 TotalSpend 时星数为 0。
        /// Stars only go down here; TotalStars - Stars is the number of stars used.
        /// </summary>
        public void UpStars()
        {
            string received = "(select isnull(sum(R.DayMoney),0) from ReturnByDay R where R.UserID=RebatesByBonus.UserID)";
            string left = "(TotalStars-floor(TotalStars*" + received + "/TotalSpend))";
            string strSql = "update RebatesByBonus set Stars=case when " + received + ">=TotalSpend then 0 else " + left + " end"
                + " where Stars>0 and TotalSpend>0 and (" + received + ">=TotalSpend or " + left + "<Stars)";
            DbHelperSQL.ExecuteSql(strSql);
        }
    }
}
