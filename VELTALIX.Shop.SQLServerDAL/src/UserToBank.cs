/*
 * Keeps bank accounts in UserToBank, keyed by the pair UserID and UserType rather than by ID. Add
 * and Update share one parameter set that has no ID, so Update finds its row through that pair.
 * GetModelByUserIDAndType reads by the same pair, while Exists checks only UserType 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 UserToBank: one bank account per payee (UserID, UserType).
    /// </summary>
    public class UserToBank : IUserToBank
    {
        public int Add(Model.UserToBank model)
        {
            // The database assigns ID. The trailing select @@IDENTITY returns it, and a null from
            // GetSingle gives 0.
            object obj = DbHelperSQL.GetSingle("insert into UserToBank(UserID,UserType,UserName,BankName,BankCard,Contract) values (@UserID,@UserType,@UserName,@BankName,@BankCard,@Contract);select @@IDENTITY", Parameters(model));
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Writes the account of the payee (UserID, UserType) the model names; its ID need not be set.
        /// </summary>
        public bool Update(Model.UserToBank model)
        {
            // Every row with this UserID and UserType is rewritten, so if the pair appears more
            // than once, all such rows get the same values. The result is false when no row has
            // the pair.
            return DbHelperSQL.ExecuteSql("update UserToBank set UserName=@UserName,BankName=@BankName,BankCard=@BankCard,Contract=@Contract where UserID=@UserID and UserType=@UserType", Parameters(model)) > 0;
        }

        /// <summary>
        /// Whether the agent or member (UserType 0) with this ID has an account.
        /// </summary>
        public bool Exists(int userID)
        {
            SqlParameter p = new SqlParameter("@UserID", SqlDbType.Int, 4);
            p.Value = userID;
            // UserType is fixed at 0 here, so an account stored under another type is not found.
            // Any count above 0 returns true.
            object obj = DbHelperSQL.GetSingle("select count(1) from UserToBank where UserID=@UserID and UserType=0", p);
            return obj != null && Convert.ToInt32(obj) > 0;
        }

        /// <summary>
        /// The account of the payee (userID, userType), or null.
        /// </summary>
        public Model.UserToBank GetModelByUserIDAndType(int userID, int userType)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@UserID", SqlDbType.Int, 4),
                new SqlParameter("@UserType", SqlDbType.Int, 4)};
            parameters[0].Value = userID;
            parameters[1].Value = userType;
            // Ordering by ID makes the row with the lowest ID win when the pair occurs more than
            // once.
            DataSet ds = DbHelperSQL.Query("select top 1 * from UserToBank where UserID=@UserID and UserType=@UserType order by ID", parameters);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.UserToBank model = new Model.UserToBank();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["UserID"] != DBNull.Value) model.UserID = Convert.ToInt32(row["UserID"]);
            if (row["UserType"] != DBNull.Value) model.UserType = Convert.ToInt32(row["UserType"]);
            // There is no DBNull check on these text columns. DBNull.ToString() gives an empty
            // string, so a null value arrives as "".
            model.UserName = row["UserName"].ToString();
            model.BankName = row["BankName"].ToString();
            model.BankCard = row["BankCard"].ToString();
            model.Contract = row["Contract"].ToString();
            return model;
        }

        /// <summary>
        /// Entries are assigned by index, so the order of declarations and assignments must match.
        /// ID is absent because neither statement uses it.
        /// </summary>
        private static SqlParameter[] Parameters(Model.UserToBank model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@UserID", SqlDbType.Int, 4),
                new SqlParameter("@UserType", SqlDbType.Int, 4),
                new SqlParameter("@UserName", SqlDbType.NVarChar, 50),
                new SqlParameter("@BankName", SqlDbType.NVarChar, 100),
                new SqlParameter("@BankCard", SqlDbType.NVarChar, 50),
                new SqlParameter("@Contract", SqlDbType.NVarChar, 50)};
            parameters[0].Value = model.UserID;
            parameters[1].Value = model.UserType;
            parameters[2].Value = model.UserName;
            parameters[3].Value = model.BankName;
            parameters[4].Value = model.BankCard;
            parameters[5].Value = model.Contract;
            return parameters;
        }
    }
}
