/*
 * Loads and updates promotion commission accounts in RebatesBySpread. GetModelByUserID finds an
 * account by UserID and sType, and Update writes its balance and withdrawn total back by ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 RebatesBySpread（推广提成账户）
    /// </summary>
    public class RebatesBySpread : IRebatesBySpread
    {
        /// <summary>
        /// 更新余额与已提现金额
        /// </summary>
        public bool Update(Model.RebatesBySpread model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@Rebated", SqlDbType.Decimal, 9),
                new SqlParameter("@TotalOut", SqlDbType.Decimal, 9),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.Rebated;
            parameters[1].Value = model.TotalOut;
            parameters[2].Value = model.ID;
            // Only Rebated, TotalOut and UpdateTime change, with UpdateTime taken from getdate();
            // the result is true when a row with this ID was updated.
            return DbHelperSQL.ExecuteSql("update RebatesBySpread set Rebated=@Rebated,TotalOut=@TotalOut,UpdateTime=getdate() where ID=@ID", parameters) > 0;
        }

        /// <summary>
        /// 得到推广提成账户（sType 0 商户，1 会员，2 业务员），没有时返回 null
        /// </summary>
        public Model.RebatesBySpread GetModelByUserID(int UserID, int sType)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@UserID", SqlDbType.Int, 4),
                new SqlParameter("@sType", SqlDbType.Int, 4)};
            parameters[0].Value = UserID;
            parameters[1].Value = sType;
            // Both UserID and sType must match, so one member's accounts of different types are
            // read separately.
            DataSet ds = DbHelperSQL.Query("select top 1 * from RebatesBySpread where UserID=@UserID and sType=@sType", parameters);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.RebatesBySpread model = new Model.RebatesBySpread();
            // Only ID, Rebated and TotalOut are copied and the rest of the model keeps its
            // defaults; that is still enough to pass the model to Update, which reads only these
            // three.
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["Rebated"] != DBNull.Value) model.Rebated = Convert.ToDecimal(row["Rebated"]);
            if (row["TotalOut"] != DBNull.Value) model.TotalOut = Convert.ToDecimal(row["TotalOut"]);
            return model;
        }
    }
}
