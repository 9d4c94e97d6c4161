/*
 * Reads and writes rows of the Products table and sums per-attribute stock from ProductParam,
 * passing every statement through DbHelperSQL. Add and Update share the parameter array from the
 * static Parameters, where only Update references the @ID entry. GetRecordCount and GetListByPage
 * take a raw where clause, and GetListByPage also takes a raw order clause. A caller pages by
 * first counting the matching rows and then asking for a 1-based row range. GetModel turns one row
 * into a model.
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
    /// 数据访问类 Products
    /// </summary>
    public class Products : IProducts
    {
        /// <summary>
        /// Adds a product and returns its new ID (CreateTime and SaleNum take their defaults).
        /// </summary>
        public int Add(Model.Products model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Products(NO,Name,cid,BrandID,Unit,MarketPrice,ShopPrice,Stock,Contents,State,Audit,MetaTitle,MetaKeywords,MetaDescription)");
            // select @@IDENTITY in the same batch makes GetSingle return the new ID, and a null
            // result yields 0.
            strSql.Append(" values (@NO,@Name,@cid,@BrandID,@Unit,@MarketPrice,@ShopPrice,@Stock,@Contents,@State,@Audit,@MetaTitle,@MetaKeywords,@MetaDescription);select @@IDENTITY");
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), Parameters(model));
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Writes the product's fields (not SaleNum, which sales keep).
        /// </summary>
        public bool Update(Model.Products model)
        {
            StringBuilder strSql = new StringBuilder();
            // CreateTime is not in the set list either, so it keeps the value it got at insert.
            strSql.Append("update Products set NO=@NO,Name=@Name,cid=@cid,BrandID=@BrandID,Unit=@Unit,MarketPrice=@MarketPrice,ShopPrice=@ShopPrice,Stock=@Stock,");
            strSql.Append("Contents=@Contents,State=@State,Audit=@Audit,MetaTitle=@MetaTitle,MetaKeywords=@MetaKeywords,MetaDescription=@MetaDescription where ID=@ID");
            return DbHelperSQL.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        public bool DeleteList(string IDlist)
        {
            // IDlist goes into the statement as it stands, so it must be a comma-separated list of
            // numeric IDs such as "3,7,9"; the result is true when at least one row was deleted.
            return DbHelperSQL.ExecuteSql("delete from Products where ID in (" + IDlist + ")") > 0;
        }

        /// <summary>
        /// The product with this ID, or null.
        /// </summary>
        public Model.Products GetModel(int ID)
        {
            SqlParameter p = new SqlParameter("@ID", SqlDbType.Int, 4);
            p.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Products where ID=@ID", p);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.Products model = new Model.Products();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            // String columns are read with ToString and no NULL check; DBNull.ToString() gives an
            // empty string, so a NULL name becomes "" while NULL numeric columns keep the model
            // defaults.
            model.NO = row["NO"].ToString();
            model.Name = row["Name"].ToString();
            model.cid = row["cid"].ToString();
            if (row["BrandID"] != DBNull.Value) model.BrandID = Convert.ToInt32(row["BrandID"]);
            model.Unit = row["Unit"].ToString();
            if (row["MarketPrice"] != DBNull.Value) model.MarketPrice = Convert.ToDecimal(row["MarketPrice"]);
            if (row["ShopPrice"] != DBNull.Value) model.ShopPrice = Convert.ToDecimal(row["ShopPrice"]);
            if (row["Stock"] != DBNull.Value) model.Stock = Convert.ToInt32(row["Stock"]);
            if (row["SaleNum"] != DBNull.Value) model.SaleNum = Convert.ToInt32(row["SaleNum"]);
            model.Contents = row["Contents"].ToString();
            model.State = row["State"].ToString();
            if (row["Audit"] != DBNull.Value) model.Audit = Convert.ToInt32(row["Audit"]);
            model.MetaTitle = row["MetaTitle"].ToString();
            model.MetaKeywords = row["MetaKeywords"].ToString();
            model.MetaDescription = row["MetaDescription"].ToString();
            return model;
        }

        /// <summary>
        /// The stock of a product kept per attribute: the sum of its ProductParam.Nums (0 when it has none).
        /// </summary>
        public int GetStock(int ID)
        {
            SqlParameter p = new SqlParameter("@PID", SqlDbType.Int, 4);
            p.Value = ID;
            // isnull turns the NULL that sum gives over no rows into 0; this figure is separate
            // from the Stock column of Products that GetModel reads.
            object obj = DbHelperSQL.GetSingle("select isnull(sum(Nums),0) from ProductParam where PID=@PID", p);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select count(1) from Products");
            // A null, empty or blank strWhere counts every row; otherwise it is appended after
            // where as raw SQL.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) of the products matching strWhere in the given order (ID desc when none).
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // A caller's orderby is used untrimmed and without a prefix, so it must name columns
            // as the inner query sees them, for example "T.ShopPrice asc"; the default ranks the
            // highest IDs first.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby);
            strSql.Append(") AS Row, T.* from Products T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // Row numbers are given after filtering, so page 3 at 10 per page is startIndex 21 and
            // endIndex 30; ordering by TT.Row returns the page in ranking order.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        private static SqlParameter[] Parameters(Model.Products model)
        {
            // Decimal prices carry precision 18 and scale 2; the array order must match the
            // index-based assignments below, with @ID last for Update's where clause.
            SqlParameter[] parameters = {
                new SqlParameter("@NO", SqlDbType.NVarChar, 50),
                new SqlParameter("@Name", SqlDbType.NVarChar, 200),
                new SqlParameter("@cid", SqlDbType.NVarChar, 50),
                new SqlParameter("@BrandID", SqlDbType.Int, 4),
                new SqlParameter("@Unit", SqlDbType.NVarChar, 50),
                new SqlParameter("@MarketPrice", SqlDbType.Decimal) { Precision = 18, Scale = 2 },
                new SqlParameter("@ShopPrice", SqlDbType.Decimal) { Precision = 18, Scale = 2 },
                new SqlParameter("@Stock", SqlDbType.Int, 4),
                new SqlParameter("@Contents", SqlDbType.NText),
                new SqlParameter("@State", SqlDbType.NVarChar, 50),
                new SqlParameter("@Audit", SqlDbType.Int, 4),
                new SqlParameter("@MetaTitle", SqlDbType.NVarChar, 200),
                new SqlParameter("@MetaKeywords", SqlDbType.NVarChar, 500),
                new SqlParameter("@MetaDescription", SqlDbType.NVarChar, 500),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.NO;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.cid;
            parameters[3].Value = model.BrandID;
            parameters[4].Value = model.Unit;
            parameters[5].Value = model.MarketPrice;
            parameters[6].Value = model.ShopPrice;
            parameters[7].Value = model.Stock;
            parameters[8].Value = model.Contents;
            parameters[9].Value = model.State;
            parameters[10].Value = model.Audit;
            parameters[11].Value = model.MetaTitle;
            parameters[12].Value = model.MetaKeywords;
            parameters[13].Value = model.MetaDescription;
            parameters[14].Value = model.ID;
            return parameters;
        }
    }
}
