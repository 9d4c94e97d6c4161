/*
 * Reads and writes rows of the ProductTuanGou table through DbHelperSQL. It inserts a row and
 * returns its identity, updates or deletes by id, deletes a list of ids, loads one row and returns
 * a filtered row set. Add and Update each build their own parameter array with the same columns,
 * so a column change must be made in both. GetModel turns its row into a Model.ProductTuanGou
 * through DataRowToModel.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 ProductTuanGou: table ProductTuanGou.
    /// </summary>
    public class ProductTuanGou : IProductTuanGou
    {
        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductTuanGou model)
        {
            // The count column is written in brackets so that T-SQL reads it as a column name; the
            // parameter @count needs no brackets.
            string strSql = "insert into ProductTuanGou("
                + "productid,productName,startime,endtime,deposit,[count],donateintegral,laddercount,ladderPrice,"
                + "description,putoutid"
                + ") values ("
                + "@productid,@productName,@startime,@endtime,@deposit,@count,@donateintegral,@laddercount,"
                + "@ladderPrice,@description,@putoutid"
                + ");select @@IDENTITY";
            // SqlClient matches parameters by name, so this order need not follow the column list.
            // laddercount and ladderPrice are stored as text of up to 200 characters, not as
            // numbers.
            SqlParameter[] parameters =
            {
                new SqlParameter("@productid", SqlDbType.Int, 4) { Value = model.productid },
                new SqlParameter("@productName", SqlDbType.NVarChar, 100) { Value = model.productName },
                new SqlParameter("@startime", SqlDbType.DateTime) { Value = model.startime },
                new SqlParameter("@endtime", SqlDbType.DateTime) { Value = model.endtime },
                new SqlParameter("@deposit", SqlDbType.Decimal, 9) { Value = model.deposit },
                new SqlParameter("@count", SqlDbType.Int, 4) { Value = model.count },
                new SqlParameter("@donateintegral", SqlDbType.Decimal, 9) { Value = model.donateintegral },
                new SqlParameter("@laddercount", SqlDbType.NVarChar, 200) { Value = model.laddercount },
                new SqlParameter("@ladderPrice", SqlDbType.NVarChar, 200) { Value = model.ladderPrice },
                new SqlParameter("@description", SqlDbType.NText) { Value = model.description },
                new SqlParameter("@putoutid", SqlDbType.Int, 4) { Value = model.putoutid }
            };
            // GetSingle returns the scalar from the trailing select @@IDENTITY, which is the id
            // the insert just created.
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // A null scalar becomes 0, so a caller can treat 0 as "no new id".
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        public bool Update(Model.ProductTuanGou model)
        {
            // Every column except id is overwritten, so the model must carry all current values.
            // Any field left at its default replaces the stored one.
            string strSql = "update ProductTuanGou set "
                + "productid=@productid,productName=@productName,startime=@startime,endtime=@endtime,deposit=@deposit,"
                + "[count]=@count,donateintegral=@donateintegral,laddercount=@laddercount,ladderPrice=@ladderPrice,"
                + "description=@description,putoutid=@putoutid"
                + " where id=@id";
            // Same parameters as Add, plus @id, which picks the row in the where clause.
            SqlParameter[] parameters =
            {
                new SqlParameter("@productid", SqlDbType.Int, 4) { Value = model.productid },
                new SqlParameter("@productName", SqlDbType.NVarChar, 100) { Value = model.productName },
                new SqlParameter("@startime", SqlDbType.DateTime) { Value = model.startime },
                new SqlParameter("@endtime", SqlDbType.DateTime) { Value = model.endtime },
                new SqlParameter("@deposit", SqlDbType.Decimal, 9) { Value = model.deposit },
                new SqlParameter("@count", SqlDbType.Int, 4) { Value = model.count },
                new SqlParameter("@donateintegral", SqlDbType.Decimal, 9) { Value = model.donateintegral },
                new SqlParameter("@laddercount", SqlDbType.NVarChar, 200) { Value = model.laddercount },
                new SqlParameter("@ladderPrice", SqlDbType.NVarChar, 200) { Value = model.ladderPrice },
                new SqlParameter("@description", SqlDbType.NText) { Value = model.description },
                new SqlParameter("@putoutid", SqlDbType.Int, 4) { Value = model.putoutid },
                new SqlParameter("@id", SqlDbType.Int, 4) { Value = model.id }
            };
            // Gives true only when the helper reports more than zero affected rows, so an unknown
            // id gives false.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this id; true when a row was deleted.
        /// </summary>
        public bool Delete(int id)
        {
            string strSql = "delete from ProductTuanGou where id=@id";
            // The id goes in as a typed int parameter, so the statement matches at most the row
            // with that key.
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // The list goes into the IN clause as written, for example "4,9" gives "where id in
            // (4,9)", so it must hold only comma-separated ids.
            return DbHelperSQL.ExecuteSql("delete from ProductTuanGou where id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        public Model.ProductTuanGou GetModel(int id)
        {
            // id is the key, so top 1 only caps the result at one row.
            string strSql = "select top 1 * from ProductTuanGou where id=@id";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id });
            // An empty result gives null rather than an empty model, so callers must check for it.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// The rows matching the where clause (all when empty), ordered by id.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from ProductTuanGou";
            // IsNullOrWhiteSpace treats null, "" and "  " alike: no where clause, so every row
            // comes back.
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            // The order clause goes after any filter, so a filter must not carry its own order by.
            return DbHelperSQL.Query(strSql + " order by id");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.ProductTuanGou DataRowToModel(DataRow row)
        {
            Model.ProductTuanGou model = new Model.ProductTuanGou();
            // Each column is checked for DBNull first, so a NULL column leaves that field at its
            // default instead of throwing in Convert.
            if (row["id"] != DBNull.Value) model.id = Convert.ToInt32(row["id"]);
            if (row["productid"] != DBNull.Value) model.productid = Convert.ToInt32(row["productid"]);
            if (row["productName"] != DBNull.Value) model.productName = row["productName"].ToString();
            // The start and end times come back as DateTime, matching the DateTime parameters used
            // on writes.
            if (row["startime"] != DBNull.Value) model.startime = Convert.ToDateTime(row["startime"]);
            if (row["endtime"] != DBNull.Value) model.endtime = Convert.ToDateTime(row["endtime"]);
            if (row["deposit"] != DBNull.Value) model.deposit = Convert.ToDecimal(row["deposit"]);
            // DataRow looks up columns by name, so count needs no brackets here, unlike in the SQL
            // text.
            if (row["count"] != DBNull.Value) model.count = Convert.ToInt32(row["count"]);
            if (row["donateintegral"] != DBNull.Value) model.donateintegral = Convert.ToDecimal(row["donateintegral"]);
            if (row["laddercount"] != DBNull.Value) model.laddercount = row["laddercount"].ToString();
            if (row["ladderPrice"] != DBNull.Value) model.ladderPrice = row["ladderPrice"].ToString();
            if (row["description"] != DBNull.Value) model.description = row["description"].ToString();
            if (row["putoutid"] != DBNull.Value) model.putoutid = Convert.ToInt32(row["putoutid"]);
            return model;
        }
    }
}
