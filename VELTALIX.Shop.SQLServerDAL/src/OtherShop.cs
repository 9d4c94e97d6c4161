/*
 * Looks up a partner shop's sName by ID with a parameterised scalar query, returning an empty
 * string when no row matches and otherwise the value's string form.
 */
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 OtherShop（合作商家）
    /// </summary>
    public class OtherShop : IOtherShop
    {
        /// <summary>
        /// 商家名称，没有该商家时返回空串
        /// </summary>
        public string GetName(int ID)
        {
            SqlParameter parameter = new SqlParameter("@ID", SqlDbType.Int, 4);
            parameter.Value = ID;
            object obj = DbHelperSQL.GetSingle("select sName from OtherShop where ID=@ID", parameter);
            return obj == null ? "" : obj.ToString();
        }
    }
}
