/*
 * Static helpers for member accounts, points and balances; each issues one or two queries through
 * DbHelperSQL and returns a plain string, int or bool. Login, account lookup, last-login time and
 * both password updates work on the Members table keyed by UID. Mail checks, password lookup and
 * reset, balance changes and soft deletes work on USER_BaseInfo. Points come from RebatesByBonus
 * and referral earnings from RebatesBySpread, both keyed by UserID. Most getters replace a missing
 * row with a default such as "0", "" or a fixed label, and the Check methods return true when no
 * matching row exists.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.DBUtility;//Please add references
using VELTALIX.Shop.Common;
namespace Web.Shop.Data
{
	/// <summary>
	/// 用户模块
	/// </summary>
	public class User_BaseInfo
    {
        /// <summary>
        /// 今日会员增长人数
        /// </summary>
        /// <returns></returns>
        public static string GetDayRegCount()
        {
            // DATEDIFF in days equal to 0 counts rows whose CreateDate falls on the database
            // server's current calendar day, not within the last 24 hours.
            return DbHelperSQL.GetSingle("select count(1) as counts from USER_BaseInfo where  DATEDIFF(dd, CreateDate,GETDATE() )=0").ToString();
        }
        /// <summary>
        /// 获取积分
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static string GetUserStar(string UserID)
        {
            // int.Parse throws FormatException for a non-numeric UserID before any SQL is built.
            // This first query only tests whether a row exists, and a user without a
            // RebatesByBonus row gets "0".
            object o= DbHelperSQL.GetSingle("select Stars from  RebatesByBonus where  UserID=" + int.Parse(UserID));
            if (o == null)
            {
                return "0";
            }
            // When the row exists, the same query runs again and its value is returned as text.
            return DbHelperSQL.GetSingle("select Stars from  RebatesByBonus where  UserID=" + int.Parse(UserID)).ToString();
        }
        /// <summary>
        /// 获取使用积分
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static string GetUserStarUsed(string UserID)
        {
            // Used points are TotalStars minus Stars, so 500 earned with 120 left gives 380. A
            // user with no bonus row gets "0".
            object o = DbHelperSQL.GetSingle("select (TotalStars-Stars)  from  RebatesByBonus where  UserID=" + int.Parse(UserID));
            if (o == null)
            {
                return "0";
            }
            return DbHelperSQL.GetSingle("select (TotalStars-Stars) from  RebatesByBonus where  UserID=" + int.Parse(UserID)).ToString();
        }
        /// <summary>
        /// 会员登录时间
        /// </summary>
        /// <param name="userID"></param>
        public static void SetUserLastLoginTime(string userID)
        {
            // DateTime.Now is written into the SQL text in the current culture's date format, so
            // the database must be able to parse that format.
            DbHelperSQL.ExecuteSql("update Members set LastLoginDate='" + DateTime.Now + "' where UID=@UID", new SqlParameter("@UID", userID));
        }

        /// <summary>
        /// 获取会员编号
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static string GetUserMemberNo(string userID)
        {
            // Signed holds the member number; a missing member returns a fixed placeholder label.
            object obj = DbHelperSQL.GetSingle("select signed from Members where UID=@UID", new SqlParameter("@UID", userID));
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return "暂无";
            }
        }
        /// <summary>
        /// 获取会员余额
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static string GetUserBalance(string userID)
        {
            // The balance is read from RebatesByBonus.Rebated, not from USER_BaseInfo.UserBalance,
            // which is the column the balance add and minus methods update.
            object obj = DbHelperSQL.GetSingle("select Rebated from RebatesByBonus where UserID=@UserID", new SqlParameter("@UserID", userID));
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return "0";
            }

        }
        /// <summary>
        /// 会员消费累计
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static string GetUserSpend(string userID)
        {
            // Cumulative spend; a user with no bonus row gets "0".
            object obj = DbHelperSQL.GetSingle("select TotalSpend from RebatesByBonus where UserID=@UserID", new SqlParameter("@UserID", userID));
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 获取推广金总收入
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static string GetUserSpreadTotal(string userID)
        {
            // Total referral earnings from RebatesBySpread; a user with no row gets "0".
            object obj = DbHelperSQL.GetSingle("select TotalRebates from RebatesBySpread where UserID=@UserID", new SqlParameter("@UserID", userID));
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 获取会员推广余额
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static string GetUserSpreadYuE(string userID)
        {
            // The remaining referral balance is earned minus paid out, so TotalRebates 200 and
            // TotalOut 50 give 150.
            object obj = DbHelperSQL.GetSingle("select TotalRebates-TotalOut from RebatesBySpread where UserID=@UserID", new SqlParameter("@UserID", userID));
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 会员最近登录时间
        /// </summary>
        /// <param name="userID">会员ID</param>
        /// <returns></returns>
        public static string GetUserLastLoginTime(string userID)
        {
            return DbHelperSQL.GetSingle("select LastLoginDate from Members where UID=@UID", new SqlParameter("@UID", userID)).ToString();
        }
        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="userAcc"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static string User_BaseInfo_Login(string userAcc, string pwd)
        {
            string retValue = string.Empty;
            try
            {
                DataTable dt=new DataTable();
                // Account and password are matched exactly as passed in, and State must be 1; null
                // arguments become empty strings.
                dt = DbHelperSQL.Query("select UID from Members where Account=@Account and Password=@Password AND State=1", new SqlParameter("@Account", userAcc ?? ""), new SqlParameter("@Password", pwd ?? "")).Tables[0];
                
                // Exactly one row is required. No match and duplicate accounts both yield an empty
                // string, as does any exception caught below.
                if (dt.Rows.Count == 1)
                {
                    //返回用户ID
                    retValue = dt.Rows[0][0].ToString();
                }
                else
                {
                    retValue = "";
                }
                dt.Dispose();
            }
            catch 
            {
                retValue = "";
            }
            return retValue;
        }
        /// <summary>
        /// 检测用户账号是否重复
        /// </summary>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public static bool User_BaseInfo_CheckUserAcc(string userAccount)
        {
            bool retValue = false;            
            // Counts members with this account name; the method returns true when the count is 0,
            // meaning the account is free.
            string temp=DbHelperSQL.GetSingle("select count(1) as counts from Members where Account=@Account", new SqlParameter("@Account", userAccount ?? "")).ToString();            
            if (temp == "0")
            {
                retValue = true;
            }
            return retValue;
        }
        /// <summary>
        /// 检测推荐人
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public static bool User_BaseInfo_CheckSpreader(string sp)
        {
            bool retValue = false;
            // This one reserved value is rejected without querying.
            if (sp == "solvovia")
            {
                return retValue;
            }
            // Returns true only when no member has Signed equal to sp.
            string temp = DbHelperSQL.GetSingle("select count(1) as counts from Members where Signed=@Signed", new SqlParameter("@Signed", sp ?? "")).ToString();            
            if (temp == "0")
            {
                retValue = true;
            }
            return retValue;
        }
        /// <summary>
        /// 获取用户ID
        /// </summary>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public static string GetUserID(string userAccount)
        {
            // Convert.ToString turns a missing user into an empty string.
            return Convert.ToString(DbHelperSQL.GetSingle("select UserID from USER_BaseInfo where UserAccount=@UserAccount", new SqlParameter("@UserAccount", userAccount ?? "")));
        }
        /// <summary>
        /// 获取用户密码
        /// </summary>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public static string GetUserPwd(string userAccount)
        {
            object obj = DbHelperSQL.GetSingle("select UserPassword from USER_BaseInfo where UserAccount=@UserAccount", new SqlParameter("@UserAccount", userAccount ?? ""));
            if (obj == null)
            {
                return "";
            }
            else
            {
                // Passwords in USER_BaseInfo are stored DES-encrypted, so the value is decrypted
                // before it is returned; with no row the method returns "".
                return DESEncrypt.Decrypt(obj.ToString());
            }
        }
        /// <summary>
        /// 检测用户邮箱是否重复
        /// </summary>
        /// <param name="userMail"></param>
        /// <returns></returns>
        public static bool User_BaseInfo_CheckUserMail(string userMail)
        {
            bool retValue = false;            
            // Looks in USER_BaseInfo, not Members; true means the mail address is unused.
            string temp = DbHelperSQL.GetSingle("select count(1) as counts from USER_BaseInfo where UserMail=@UserMail", new SqlParameter("@UserMail", userMail ?? "")).ToString();
            if (temp == "0")
            {
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// 更改当前用户密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static int User_BaseInfo_UpdatePwd(string pwd, string userID)
        {
            // The new password is stored exactly as passed in, and a null UID becomes an empty
            // string. Returns ExecuteSql's result.
            return DbHelperSQL.ExecuteSql("update Members set Password=@Password where UID=@UID", new SqlParameter("@Password", pwd ?? ""), new SqlParameter("@UID", userID ?? ""));
        }
        /// <summary>
        /// 更改当前用户二级密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static int User_BaseInfo_UpdateSecPwd(string pwd, string userID)
        {
            // Works like the password update but writes the SecPassWord column.
            return DbHelperSQL.ExecuteSql("update Members set SecPassWord=@SecPassWord where UID=@UID", new SqlParameter("@SecPassWord", pwd ?? ""), new SqlParameter("@UID", userID ?? ""));
        }

        #region 增删改查
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static DataTable User_BaseInfo_Table(string sqlWhere, string Fields)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A null or empty Fields selects every column; otherwise the text is used as the
            // column list.
            if (!string.IsNullOrEmpty(Fields))
            {
                strSql.Append(Fields);
            }
            else
            {
                strSql.Append("*");
            }
            strSql.Append(" from Members ");
            if (!string.IsNullOrEmpty(sqlWhere))
                strSql.Append(" where "+sqlWhere);
            dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
            return dt;
        }
        /// <summary>
        /// 假删除
        /// </summary>
        /// <param name="objID"></param>
        /// <returns></returns>
        public static int User_BaseInfo_Del(string objID)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters;
            // ValidFlag 3 marks records as deleted without removing them; the ID list becomes
            // numbered parameters such as @CommID0,@CommID1.
            strSql.Append("update USER_BaseInfo set ValidFlag=3 where CommID IN(" + BuildCommIDList(objID, out parameters) + ")");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return rows;
            }
            else
            {
                return rows;
            }
        }
        /// <summary>
        /// 取消假删除
        /// </summary>
        /// <param name="objID"></param>
        /// <returns></returns>
        public static int User_BaseInfo_NoDel(string objID)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters;
            // Setting ValidFlag back to 1 restores records hidden by User_BaseInfo_Del.
            strSql.Append("update USER_BaseInfo set ValidFlag=1 where CommID IN(" + BuildCommIDList(objID, out parameters) + ")");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return rows;
            }
            else
            {
                return rows;
            }
        }
        private static string BuildCommIDList(string objID, out SqlParameter[] parameters)
        {
            // Empty entries are dropped, so "5, 8,,12" gives three IDs: "5", " 8" and "12".
            string[] ids = (objID ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            parameters = new SqlParameter[ids.Length];
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < ids.Length; i++)
            {
                if (i > 0)
                    names.Append(",");
                // Names are built from the index, giving @CommID0,@CommID1,@CommID2 for that
                // example, and each name gets a matching Int parameter.
                names.Append("@CommID" + i);
                parameters[i] = new SqlParameter("@CommID" + i, SqlDbType.Int);
                // Trim lets entries with spaces parse. A non-numeric entry makes int.Parse throw
                // FormatException before any SQL runs, so values reach SQL only as integers.
                parameters[i].Value = int.Parse(ids[i].Trim());
            }
            return names.ToString();
        }
        #endregion
        #region 余额增减
        /// <summary>
        /// 增加会员余额
        /// </summary>
        /// <param name="number"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static int User_BaseInfo_UserBalance_Add(string number,string userID)
        {
            // decimal.Parse uses the current culture and throws on non-numeric text. The parsed
            // amount is added in place, so "12.5" turns a balance of 100 into 112.5.
            return DbHelperSQL.ExecuteSql("update USER_BaseInfo set UserBalance=UserBalance+" + decimal.Parse(number) + " where userID=@userID", new SqlParameter("@userID", userID ?? ""));
        }
        /// <summary>
        /// 减少会员余额
        /// </summary>
        /// <param name="number"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static int User_BaseInfo_UserBalance_Minus(string number, string userID)
        {
            // Subtracts the parsed amount in the same way, so "30" turns a balance of 100 into 70.
            return DbHelperSQL.ExecuteSql("update USER_BaseInfo set UserBalance=UserBalance-" + decimal.Parse(number) + " where userID=@userID", new SqlParameter("@userID", userID ?? ""));
        }
        #endregion

        #region 重置
        /// <summary>
        /// 重置密码：每次一个新的随机密码，如其他密码一样加密保存，GetUserPwd 可取回
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static int User_BaseInfo_UpdatePwd(string userID)
        {
            // Six random bytes encode to exactly eight Base64 characters with no padding, and
            // these become the new plain password before encryption.
            byte[] random = new byte[6];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(random);
            }
            // Returns ExecuteSql's result; the new password itself is not returned.
            return DbHelperSQL.ExecuteSql("update USER_BaseInfo set UserPassword=@UserPassword where userID=@userID", new SqlParameter("@UserPassword", DESEncrypt.Encrypt(Convert.ToBase64String(random))), new SqlParameter("@userID", userID ?? ""));
        }
        #endregion

        #region 通过资料ID 获取会员信息

        /// <summary>
        /// 通过资料ID 获取会员信息
        /// </summary>
        /// <param name="commid"></param>
        /// <returns></returns>
        public static string User_BaseInfo_GetUserIDByCommID(string commid)
        {
            // Convert.ToString yields "" when no record has that commid.
            return Convert.ToString(DbHelperSQL.GetSingle("select userID from USER_BaseInfo where commid=@commid", new SqlParameter("@commid", commid)));
        }
        #endregion
        #region 通过UserID获取登录账户信息
        /// <summary>
        /// 通过会员ID查找会员账户
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static string User_BaseInfo_GetUserAcc(string userID)
        {
            // Reads Account from Members by UID.
            return DbHelperSQL.GetSingle("select Account from Members where UID=@UID", new SqlParameter("@UID", userID)).ToString();
        }
        #endregion
        #region 获取用户类别-转换中文名字
        /// <summary>
        /// 获取用户类别-转换中文名字
        /// </summary>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static string User_BaseInfo_GetUserTypeCN(string defValue)
        {
            // Codes without a label, including 4 to 8 and null, return an empty string.
            string retValue = string.Empty;
            if (defValue == "0")
            {
                retValue = "普通会员";
            }
            else if (defValue == "1")
            {
                retValue = "高级会员";
            }
            else if (defValue == "2")
            {
                retValue = "VIP会员";
            }
            else if (defValue == "3")
            {
                retValue = "至尊会员";
            }
            else if (defValue == "9")
            {
                retValue = "管理员";
            }
            return retValue;
        }
        #endregion
        /// <summary>
        /// 获取用户性别-转换中文名字
        /// </summary>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static string User_BaseInfo_GetUserSexCN(string defValue)
        {
            // Any value other than "0" or "1", including null or empty, falls through to the third
            // label.
            string retValue = string.Empty;
            if (defValue == "0")
            {
                retValue = "男";
            }
            else if (defValue == "1")
            {
                retValue = "女";
            }
            else
            {
                retValue = "外星人";
            }
            return retValue;
		}
	}
}
