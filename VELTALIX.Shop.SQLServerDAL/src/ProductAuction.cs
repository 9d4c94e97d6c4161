/*
 * Reads and writes auction rows in the ProductAuction table. Each row ties a product id and name
 * to a start and end time, a price, a pricerange, a deposit and two putout columns. Add and Update
 * each build their own parameter array with object initializers, listing the same eleven columns
 * in the same order; Update adds @id for its where clause. Reads map rows through DataRowToModel,
 * which skips DBNull columns. GetList appends the caller's where clause only when it is not blank.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 ProductAuction: table ProductAuction.
    /// </summary>
    public class ProductAuction : IProductAuction
    {
        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        public int Add(Model.ProductAuction model)
        {
            // The column list and the values list are split across lines in matching order. Adding
            // a column means editing both at the same position, plus the parameter array below and
            // the one in Update.
            string strSql = "insert into ProductAuction("
                + "auctionname,description,productid,productname,starttime,endtime,price,pricerange,deposit,putoutid,"
                + "putouttypeid"
                + ") values ("
                + "@auctionname,@description,@productid,@productname,@starttime,@endtime,@price,@pricerange,@deposit,"
                + "@putoutid,@putouttypeid"
                + ");select @@IDENTITY";
            // description binds as NText with no size given, while auctionname and productname are
            // sized at 100 characters as parameters.
            SqlParameter[] parameters =
            {
                new SqlParameter("@auctionname", SqlDbType.NVarChar, 100) { Value = model.auctionname },
                new SqlParameter("@description", SqlDbType.NText) { Value = model.description },
                new SqlParameter("@productid", SqlDbType.Int, 4) { Value = model.productid },
                new SqlParameter("@productname", SqlDbType.NVarChar, 100) { Value = model.productname },
                new SqlParameter("@starttime", SqlDbType.DateTime) { Value = model.starttime },
                new SqlParameter("@endtime", SqlDbType.DateTime) { Value = model.endtime },
                new SqlParameter("@price", SqlDbType.Decimal, 9) { Value = model.price },
                new SqlParameter("@pricerange", SqlDbType.Decimal, 9) { Value = model.pricerange },
                new SqlParameter("@deposit", SqlDbType.Decimal, 9) { Value = model.deposit },
                new SqlParameter("@putoutid", SqlDbType.Int, 4) { Value = model.putoutid },
                new SqlParameter("@putouttypeid", SqlDbType.Int, 4) { Value = model.putouttypeid }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // The trailing select @@IDENTITY returns the new id through GetSingle; a null scalar
            // becomes 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        public bool Update(Model.ProductAuction model)
        {
            string strSql = "update ProductAuction set "
                + "auctionname=@auctionname,description=@description,productid=@productid,productname=@productname,"
                + "starttime=@starttime,endtime=@endtime,price=@price,pricerange=@pricerange,deposit=@deposit,"
                + "putoutid=@putoutid,putouttypeid=@putouttypeid"
                + " where id=@id";
            // The same parameters as Add, in the same order, plus @id to match the where clause.
            SqlParameter[] parameters =
            {
                new SqlParameter("@auctionname", SqlDbType.NVarChar, 100) { Value = model.auctionname },
                new SqlParameter("@description", SqlDbType.NText) { Value = model.description },
                new SqlParameter("@productid", SqlDbType.Int, 4) { Value = model.productid },
                new SqlParameter("@productname", SqlDbType.NVarChar, 100) { Value = model.productname },
                new SqlParameter("@starttime", SqlDbType.DateTime) { Value = model.starttime },
                new SqlParameter("@endtime", SqlDbType.DateTime) { Value = model.endtime },
                new SqlParameter("@price", SqlDbType.Decimal, 9) { Value = model.price },
                new SqlParameter("@pricerange", SqlDbType.Decimal, 9) { Value = model.pricerange },
                new SqlParameter("@deposit", SqlDbType.Decimal, 9) { Value = model.deposit },
                new SqlParameter("@putoutid", SqlDbType.Int, 4) { Value = model.putoutid },
                new SqlParameter("@putouttypeid", SqlDbType.Int, 4) { Value = model.putouttypeid },
                new SqlParameter("@id", SqlDbType.Int, 4) { Value = model.id }
            };
            // True when a row with model.id existed. An unknown id updates nothing and returns
            // false.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this id; true when a row was deleted.
        /// </summary>
        public bool Delete(int id)
        {
            string strSql = "delete from ProductAuction where id=@id";
            // The single initialized parameter goes straight to ExecuteSql; the result is true
            // only when a row was deleted.
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // An idlist such as "3,8" is placed inside IN ( ) as given. Returns true when any
            // listed id existed.
            return DbHelperSQL.ExecuteSql("delete from ProductAuction where id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        public Model.ProductAuction GetModel(int id)
        {
            string strSql = "select top 1 * from ProductAuction where id=@id";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id });
            // No row for the id gives null rather than an empty model.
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
            string strSql = "select * from ProductAuction";
            // IsNullOrWhiteSpace treats null, empty and blank text alike, so all three return
            // every row ordered by id.
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by id");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.ProductAuction DataRowToModel(DataRow row)
        {
            Model.ProductAuction model = new Model.ProductAuction();
            // Each column is copied only when it is not DBNull. A NULL starttime, for example,
            // leaves the model's starttime at its default.
            if (row["id"] != DBNull.Value) model.id = Convert.ToInt32(row["id"]);
            if (row["auctionname"] != DBNull.Value) model.auctionname = row["auctionname"].ToString();
            if (row["description"] != DBNull.Value) model.description = row["description"].ToString();
            if (row["productid"] != DBNull.Value) model.productid = Convert.ToInt32(row["productid"]);
            if (row["productname"] != DBNull.Value) model.productname = row["productname"].ToString();
            if (row["starttime"] != DBNull.Value) model.starttime = Convert.ToDateTime(row["starttime"]);
            if (row["endtime"] != DBNull.Value) model.endtime = Convert.ToDateTime(row["endtime"]);
            // The three money columns are read through Convert.ToDecimal, matching the Decimal
            // parameters used when writing them.
            if (row["price"] != DBNull.Value) model.price = Convert.ToDecimal(row["price"]);
            if (row["pricerange"] != DBNull.Value) model.pricerange = Convert.ToDecimal(row["pricerange"]);
            if (row["deposit"] != DBNull.Value) model.deposit = Convert.ToDecimal(row["deposit"]);
            if (row["putoutid"] != DBNull.Value) model.putoutid = Convert.ToInt32(row["putoutid"]);
            if (row["putouttypeid"] != DBNull.Value) model.putouttypeid = Convert.ToInt32(row["putouttypeid"]);
            return model;
        }
    }
}
