using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 ProductDelivery: table ProductDelivery.
    /// </summary>
    public class ProductDelivery : IProductDelivery
    {
        /// <summary>
        /// Adds a row and returns its new ID (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductDelivery model)
        {
            string strSql = "insert into ProductDelivery("
                + "PID,Province,price"
                + ") values ("
                + "@PID,@Province,@price"
                + ");select @@IDENTITY";
            SqlParameter[] parameters =
            {
                new SqlParameter("@PID", SqlDbType.Int, 4) { Value = model.PID },
                new SqlParameter("@Province", SqlDbType.NVarChar, 50) { Value = model.Province },
                new SqlParameter("@price", SqlDbType.Decimal, 9) { Value = model.price }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Deletes the row with this ID; true when a row was deleted.
        /// </summary>
        public bool Delete(int ID)
        {
            string strSql = "delete from ProductDelivery where ID=@ID";
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@ID", SqlDbType.Int, 4) { Value = ID }) > 0;
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by ID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from ProductDelivery";
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by ID");
        }
    }
}
