/*
 * Keeps rows of the DeliveryAreaSet table and Model.DeliveryAreaSet objects in step through
 * DbHelperSQL, one statement per call. Add inserts the thirteen data columns and reads the new Id
 * back with select @@IDENTITY in the same batch. Update, Delete and GetModel find a row by Id.
 * DeleteList and GetList append caller text to the SQL. GetModel passes the single row it finds to
 * DataRowToModel, which copies each non-NULL column into the model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 DeliveryAreaSet: table DeliveryAreaSet.
    /// </summary>
    public class DeliveryAreaSet : IDeliveryAreaSet
    {
        /// <summary>
        /// Adds a row and returns its new Id (0 when nothing was added).
        /// </summary>
        public int Add(Model.DeliveryAreaSet model)
        {
            // Id is not inserted. Instead, select @@IDENTITY runs in the same batch and hands
            // GetSingle the session's last identity value as the new Id.
            string strSql = "insert into DeliveryAreaSet("
                + "DeliveryMode,AreaName,AreaId,BasicFees,FreeAmount,CODPayFees,FeesCalculationWay,SingleProductFees,"
                + "Overweight,PackagingCosts,putouttyid,putoutid,Overweight2"
                + ") values ("
                + "@DeliveryMode,@AreaName,@AreaId,@BasicFees,@FreeAmount,@CODPayFees,@FeesCalculationWay,"
                + "@SingleProductFees,@Overweight,@PackagingCosts,@putouttyid,@putoutid,@Overweight2"
                + ");select @@IDENTITY";
            // AreaName and AreaId are both NVarChar strings of up to 500 characters, so AreaId is
            // a string, not an int. The seven fee and weight columns are sent as Decimal, and
            // binding is by parameter name, not array position.
            SqlParameter[] parameters =
            {
                new SqlParameter("@DeliveryMode", SqlDbType.Int, 4) { Value = model.DeliveryMode },
                new SqlParameter("@AreaName", SqlDbType.NVarChar, 500) { Value = model.AreaName },
                new SqlParameter("@AreaId", SqlDbType.NVarChar, 500) { Value = model.AreaId },
                new SqlParameter("@BasicFees", SqlDbType.Decimal, 9) { Value = model.BasicFees },
                new SqlParameter("@FreeAmount", SqlDbType.Decimal, 9) { Value = model.FreeAmount },
                new SqlParameter("@CODPayFees", SqlDbType.Decimal, 9) { Value = model.CODPayFees },
                new SqlParameter("@FeesCalculationWay", SqlDbType.Int, 4) { Value = model.FeesCalculationWay },
                new SqlParameter("@SingleProductFees", SqlDbType.Decimal, 9) { Value = model.SingleProductFees },
                new SqlParameter("@Overweight", SqlDbType.Decimal, 9) { Value = model.Overweight },
                new SqlParameter("@PackagingCosts", SqlDbType.Decimal, 9) { Value = model.PackagingCosts },
                new SqlParameter("@putouttyid", SqlDbType.Int, 4) { Value = model.putouttyid },
                new SqlParameter("@putoutid", SqlDbType.Int, 4) { Value = model.putoutid },
                new SqlParameter("@Overweight2", SqlDbType.Decimal, 9) { Value = model.Overweight2 }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // A null scalar from GetSingle becomes 0. An identity such as 8 arrives as a decimal
            // and converts to the int 8.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's Id; true when a row changed.
        /// </summary>
        public bool Update(Model.DeliveryAreaSet model)
        {
            // Every data column is replaced, so the model must carry current values for all
            // thirteen, including Overweight2. Otherwise the stored values are overwritten with
            // whatever the model holds.
            string strSql = "update DeliveryAreaSet set "
                + "DeliveryMode=@DeliveryMode,AreaName=@AreaName,AreaId=@AreaId,BasicFees=@BasicFees,"
                + "FreeAmount=@FreeAmount,CODPayFees=@CODPayFees,FeesCalculationWay=@FeesCalculationWay,"
                + "SingleProductFees=@SingleProductFees,Overweight=@Overweight,PackagingCosts=@PackagingCosts,"
                + "putouttyid=@putouttyid,putoutid=@putoutid,Overweight2=@Overweight2"
                + " where Id=@Id";
            SqlParameter[] parameters =
            {
                new SqlParameter("@DeliveryMode", SqlDbType.Int, 4) { Value = model.DeliveryMode },
                new SqlParameter("@AreaName", SqlDbType.NVarChar, 500) { Value = model.AreaName },
                new SqlParameter("@AreaId", SqlDbType.NVarChar, 500) { Value = model.AreaId },
                new SqlParameter("@BasicFees", SqlDbType.Decimal, 9) { Value = model.BasicFees },
                new SqlParameter("@FreeAmount", SqlDbType.Decimal, 9) { Value = model.FreeAmount },
                new SqlParameter("@CODPayFees", SqlDbType.Decimal, 9) { Value = model.CODPayFees },
                new SqlParameter("@FeesCalculationWay", SqlDbType.Int, 4) { Value = model.FeesCalculationWay },
                new SqlParameter("@SingleProductFees", SqlDbType.Decimal, 9) { Value = model.SingleProductFees },
                new SqlParameter("@Overweight", SqlDbType.Decimal, 9) { Value = model.Overweight },
                new SqlParameter("@PackagingCosts", SqlDbType.Decimal, 9) { Value = model.PackagingCosts },
                new SqlParameter("@putouttyid", SqlDbType.Int, 4) { Value = model.putouttyid },
                new SqlParameter("@putoutid", SqlDbType.Int, 4) { Value = model.putoutid },
                new SqlParameter("@Overweight2", SqlDbType.Decimal, 9) { Value = model.Overweight2 },
                new SqlParameter("@Id", SqlDbType.Int, 4) { Value = model.Id }
            };
            // false means no row had this Id.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this Id; true when a row was deleted.
        /// </summary>
        public bool Delete(int Id)
        {
            string strSql = "delete from DeliveryAreaSet where Id=@Id";
            // A missing Id deletes nothing and returns false.
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@Id", SqlDbType.Int, 4) { Value = Id }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose Id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is inserted verbatim, so "1,5" gives "where Id in (1,5)". An empty list
            // produces "in ()", which SQL Server rejects.
            return DbHelperSQL.ExecuteSql("delete from DeliveryAreaSet where Id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this Id, or null.
        /// </summary>
        public Model.DeliveryAreaSet GetModel(int Id)
        {
            // top 1 caps the result at one row.
            string strSql = "select top 1 * from DeliveryAreaSet where Id=@Id";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@Id", SqlDbType.Int, 4) { Value = Id });
            // If no row has this Id, the table is empty and the method returns null.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by Id.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from DeliveryAreaSet";
            // A null, empty or whitespace-only strWhere returns the whole table. Any other text is
            // used as the predicate; for example, "DeliveryMode=2" gives "select * from
            // DeliveryAreaSet where DeliveryMode=2 order by Id".
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by Id");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.DeliveryAreaSet DataRowToModel(DataRow row)
        {
            Model.DeliveryAreaSet model = new Model.DeliveryAreaSet();
            // Each column is copied only when it is not DBNull, otherwise the model keeps its
            // initial value. All the named columns must exist in the row, or the DataRow indexer
            // throws.
            if (row["Id"] != DBNull.Value) model.Id = Convert.ToInt32(row["Id"]);
            if (row["DeliveryMode"] != DBNull.Value) model.DeliveryMode = Convert.ToInt32(row["DeliveryMode"]);
            if (row["AreaName"] != DBNull.Value) model.AreaName = row["AreaName"].ToString();
            if (row["AreaId"] != DBNull.Value) model.AreaId = row["AreaId"].ToString();
            if (row["BasicFees"] != DBNull.Value) model.BasicFees = Convert.ToDecimal(row["BasicFees"]);
            if (row["FreeAmount"] != DBNull.Value) model.FreeAmount = Convert.ToDecimal(row["FreeAmount"]);
            if (row["CODPayFees"] != DBNull.Value) model.CODPayFees = Convert.ToDecimal(row["CODPayFees"]);
            if (row["FeesCalculationWay"] != DBNull.Value) model.FeesCalculationWay = Convert.ToInt32(row["FeesCalculationWay"]);
            if (row["SingleProductFees"] != DBNull.Value) model.SingleProductFees = Convert.ToDecimal(row["SingleProductFees"]);
            if (row["Overweight"] != DBNull.Value) model.Overweight = Convert.ToDecimal(row["Overweight"]);
            if (row["PackagingCosts"] != DBNull.Value) model.PackagingCosts = Convert.ToDecimal(row["PackagingCosts"]);
            if (row["putouttyid"] != DBNull.Value) model.putouttyid = Convert.ToInt32(row["putouttyid"]);
            if (row["putoutid"] != DBNull.Value) model.putoutid = Convert.ToInt32(row["putoutid"]);
            // Overweight2 is read as a decimal, matching the Decimal parameter that Add and Update
            // send.
            if (row["Overweight2"] != DBNull.Value) model.Overweight2 = Convert.ToDecimal(row["Overweight2"]);
            return model;
        }
    }
}
