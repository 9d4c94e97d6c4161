/*
 * Stores and queries storefront members in the Members table through DbHelperSQL. Rows are keyed
 * by UID, which the caller supplies, for example from GetMaxId. AddUser and Update share the
 * parameter array from Parameters. Each method that reads one member goes through FirstModel. The
 * two paging methods share Page, and GetListByPager restricts it to the members whose Spreader
 * equals the Signed value of a given member. The class keeps no state.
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
    /// 数据访问类 Members: storefront members keyed by UID (given by the caller, not an identity).
    /// </summary>
    public class Members : IMembers
    {
        /// <summary>
        /// The highest UID in use, 0 when there is no member.
        /// </summary>
        public int GetMaxId()
        {
            // A null result from GetSingle gives 0.
            object obj = DbHelperSQL.GetSingle("select max(UID) from Members");
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Adds the member with the UID it carries.
        /// </summary>
        public bool AddUser(Model.Members model)
        {
            // UID appears in the column list, so the insert uses the model's UID as given. A UID
            // already in use is not checked here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Members(UID,Account,Password,SecPassWord,Signed,Spreader,Email,UserType,UserGroup,State,RegisterDate,RegisterIP,LoginTimes,LastLoginDate,LastLoginIP)");
            strSql.Append(" values (@UID,@Account,@Password,@SecPassWord,@Signed,@Spreader,@Email,@UserType,@UserGroup,@State,@RegisterDate,@RegisterIP,@LoginTimes,@LastLoginDate,@LastLoginIP)");
            // Success is reported as true when ExecuteSql returns a positive row count.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>
        /// Writes the member's fields (all but UID, RegisterDate and RegisterIP).
        /// </summary>
        public bool Update(Model.Members model)
        {
            // RegisterDate and RegisterIP are absent from the set list, so the stored values stay
            // unchanged even though Parameters still supplies them.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Members set Account=@Account,Password=@Password,SecPassWord=@SecPassWord,Signed=@Signed,Spreader=@Spreader,Email=@Email,");
            strSql.Append("UserType=@UserType,UserGroup=@UserGroup,State=@State,LoginTimes=@LoginTimes,LastLoginDate=@LastLoginDate,LastLoginIP=@LastLoginIP where UID=@UID");
            return DbHelperSQL.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>
        /// The member with this UID, or null.
        /// </summary>
        public Model.Members GetModel(int UID)
        {
            SqlParameter p = new SqlParameter("@UID", SqlDbType.Int, 4);
            p.Value = UID;
            // "top 1" keeps a single row, and FirstModel maps it or returns null for an empty
            // result.
            return FirstModel(DbHelperSQL.Query("select top 1 * from Members where UID=@UID", p));
        }

        /// <summary>
        /// The member with this member number (Signed), or null.
        /// </summary>
        public Model.Members GetModelByUserNum(string signed)
        {
            SqlParameter p = new SqlParameter("@Signed", SqlDbType.NVarChar, 50);
            p.Value = signed;
            return FirstModel(DbHelperSQL.Query("select top 1 * from Members where Signed=@Signed", p));
        }

        /// <summary>
        /// The Spreader (member number of the referrer) of the member with this UID; "" when none.
        /// </summary>
        public string GetSpreader(int UID)
        {
            SqlParameter p = new SqlParameter("@UID", SqlDbType.Int, 4);
            p.Value = UID;
            // A null result, meaning no member has this UID, is returned as "".
            object obj = DbHelperSQL.GetSingle("select Spreader from Members where UID=@UID", p);
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>
        /// Counts the members matching strWhere, an SQL condition pasted into the query. A blank
        /// strWhere counts every member.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select count(1) from Members");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) of the members matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Calls Page with no extra parameters.
            return Page(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// Like GetListByPage, kept to the members referred by the member spreaderUID (Spreader = that member's Signed).
        /// </summary>
        public DataSet GetListByPager(string strWhere, string orderby, int startIndex, int endIndex, int spreaderUID)
        {
            // The subquery looks up the Signed value of member spreaderUID. If no member has that
            // UID, it yields NULL, the comparison is never true, and the page comes back empty.
            string where = "T.Spreader=(select Signed from Members where UID=@SpreaderUID)";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                where += " and " + strWhere;
            }
            // The subquery needs @SpreaderUID, so it travels to Page as an extra parameter.
            SqlParameter p = new SqlParameter("@SpreaderUID", SqlDbType.Int, 4);
            p.Value = spreaderUID;
            return Page(where, orderby, startIndex, endIndex, p);
        }

        /// <summary>
        /// Builds a ROW_NUMBER query over Members and returns rows startIndex through endIndex,
        /// inclusive. extra carries any parameters that strWhere refers to.
        /// </summary>
        private static DataSet Page(string strWhere, string orderby, int startIndex, int endIndex, params SqlParameter[] extra)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // Unlike DistrictTotal, orderby is used as it is, so it must name columns through the
            // alias T, for example "T.RegisterDate desc".
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.UID desc" : orderby);
            strSql.Append(") AS Row, T.* from Members T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // The outer order by TT.Row returns the page in the order ROW_NUMBER assigned. For
            // example, startIndex 21 and endIndex 30 give page 3 at 10 rows per page.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            // Slots 0 and 1 hold the bounds, and CopyTo places the extra parameters from index 2
            // onward. With one extra parameter, the array has 3 entries.
            SqlParameter[] parameters = new SqlParameter[extra.Length + 2];
            parameters[0] = new SqlParameter("@startIndex", SqlDbType.Int, 4);
            parameters[0].Value = startIndex;
            parameters[1] = new SqlParameter("@endIndex", SqlDbType.Int, 4);
            parameters[1].Value = endIndex;
            extra.CopyTo(parameters, 2);
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        private static SqlParameter[] Parameters(Model.Members model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@UID", SqlDbType.Int, 4),
                new SqlParameter("@Account", SqlDbType.NVarChar, 50),
                new SqlParameter("@Password", SqlDbType.NVarChar, 50),
                new SqlParameter("@SecPassWord", SqlDbType.NVarChar, 50),
                new SqlParameter("@Signed", SqlDbType.NVarChar, 50),
                new SqlParameter("@Spreader", SqlDbType.NVarChar, 50),
                new SqlParameter("@Email", SqlDbType.NVarChar, 100),
                new SqlParameter("@UserType", SqlDbType.Int, 4),
                new SqlParameter("@UserGroup", SqlDbType.Int, 4),
                new SqlParameter("@State", SqlDbType.Int, 4),
                new SqlParameter("@RegisterDate", SqlDbType.DateTime),
                new SqlParameter("@RegisterIP", SqlDbType.NVarChar, 50),
                new SqlParameter("@LoginTimes", SqlDbType.Int, 4),
                new SqlParameter("@LastLoginDate", SqlDbType.DateTime),
                new SqlParameter("@LastLoginIP", SqlDbType.NVarChar, 50)};
            parameters[0].Value = model.UID;
            parameters[1].Value = model.Account;
            // The model property is PassWord, but the column and parameter are Password.
            parameters[2].Value = model.PassWord;
            parameters[3].Value = model.SecPassWord;
            parameters[4].Value = model.Signed;
            parameters[5].Value = model.Spreader;
            parameters[6].Value = model.Email;
            parameters[7].Value = model.UserType;
            parameters[8].Value = model.UserGroup;
            parameters[9].Value = model.State;
            // Both date columns go through DateOrNull, so a model read from a row with a NULL date
            // writes NULL back rather than DateTime.MinValue.
            parameters[10].Value = DateOrNull(model.RegisterDate);
            parameters[11].Value = model.RegisterIP;
            parameters[12].Value = model.LoginTimes;
            parameters[13].Value = DateOrNull(model.LastLoginDate);
            parameters[14].Value = model.LastLoginIP;
            return parameters;
        }

        /// <summary>
        /// An unset DateTime (MinValue, from a NULL column) is written back as NULL.
        /// </summary>
        private static object DateOrNull(DateTime value)
        {
            return value == DateTime.MinValue ? (object)DBNull.Value : value;
        }

        private Model.Members FirstModel(DataSet ds)
        {
            // An empty result table means no member matched, so the method returns null.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.Members model = new Model.Members();
            if (row["UID"] != DBNull.Value) model.UID = Convert.ToInt32(row["UID"]);
            // String columns are read without a DBNull check. DBNull.ToString() gives "", so a
            // NULL Account becomes "".
            model.Account = row["Account"].ToString();
            model.PassWord = row["Password"].ToString();
            model.SecPassWord = row["SecPassWord"].ToString();
            model.Signed = row["Signed"].ToString();
            model.Spreader = row["Spreader"].ToString();
            model.Email = row["Email"].ToString();
            // Numeric and date columns are checked for NULL first, because Convert would fail on
            // DBNull. A NULL column keeps the value a new model has.
            if (row["UserType"] != DBNull.Value) model.UserType = Convert.ToInt32(row["UserType"]);
            if (row["UserGroup"] != DBNull.Value) model.UserGroup = Convert.ToInt32(row["UserGroup"]);
            if (row["State"] != DBNull.Value) model.State = Convert.ToInt32(row["State"]);
            if (row["RegisterDate"] != DBNull.Value) model.RegisterDate = Convert.ToDateTime(row["RegisterDate"]);
            model.RegisterIP = row["RegisterIP"].ToString();
            if (row["LoginTimes"] != DBNull.Value) model.LoginTimes = Convert.ToInt32(row["LoginTimes"]);
            if (row["LastLoginDate"] != DBNull.Value) model.LastLoginDate = Convert.ToDateTime(row["LastLoginDate"]);
            model.LastLoginIP = row["LastLoginIP"].ToString();
            return model;
        }
    }
}
