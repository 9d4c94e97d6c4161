/*
 * Inserts one purchase record for a partner shop, holding a shop name, an amount and a user ID,
 * and returns the identity the database assigned to it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 OtherShopBuyRecord
    /// </summary>
    public class OtherShopBuyRecord : IOtherShopBuyRecord
    {
        /// <summary>
        /// 增加一条数据（登记时间取当前时间），返回新ID
        /// </summary>
        public int Add(Model.OtherShopBuyRecord model)
        {
            // b_Date comes from the server clock through getdate(), not from the model. The
            // trailing select @@IDENTITY makes GetSingle return the new ID, and a null result
            // becomes 0.
            string strSql = "insert into OtherShopBuyRecord(b_SName,bMoney,UserID,b_Date) values (@b_SName,@bMoney,@UserID,getdate());select @@IDENTITY";
            SqlParameter[] parameters = {
                new SqlParameter("@b_SName", SqlDbType.NVarChar, 100),
                new SqlParameter("@bMoney", SqlDbType.Decimal, 9),
                new SqlParameter("@UserID", SqlDbType.Int, 4)};
            parameters[0].Value = model.b_SName;
            parameters[1].Value = model.bMoney;
            parameters[2].Value = model.UserID;
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }
    }
}
