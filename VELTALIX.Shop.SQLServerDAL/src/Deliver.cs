/*
 * Stores and loads rows of the Deliver table through DbHelperSQL, one statement per call, with
 * nothing cached. Add and Update send all thirteen data columns as named parameters, and Add reads
 * the new id back in the same batch. Update, Delete and GetModel address one row by id. DeleteList
 * and GetList take SQL fragments built by the caller. GetModel turns the single row it finds into
 * a Model.Deliver with DataRowToModel, which skips NULL columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 Deliver: table Deliver.
    /// </summary>
    public class Deliver : IDeliver
    {
        /// <summary>
        /// Adds a row and returns its new id (0 when nothing was added).
        /// </summary>
        public int Add(Model.Deliver model)
        {
            // id is left out of the column list and comes back through select @@IDENTITY in the
            // same batch, which GetSingle returns as the statement's scalar result.
            string strSql = "insert into Deliver("
                + "name,inceptprice,inceptweight,arrivepay,description,addpriceladder,addweightladder,boundprice,"
                + "isspecial,isused,putoutid,putouttyid,sort"
                + ") values ("
                + "@name,@inceptprice,@inceptweight,@arrivepay,@description,@addpriceladder,@addweightladder,"
                + "@boundprice,@isspecial,@isused,@putoutid,@putouttyid,@sort"
                + ");select @@IDENTITY";
            // inceptprice, inceptweight and the two ladder columns are sent as Decimal. boundprice
            // is sent as NText text, not as a number, and is read back as a string. Parameters
            // bind by name, so their order in the array need not match the SQL.
            SqlParameter[] parameters =
            {
                new SqlParameter("@name", SqlDbType.NVarChar, 100) { Value = model.name },
                new SqlParameter("@inceptprice", SqlDbType.Decimal, 9) { Value = model.inceptprice },
                new SqlParameter("@inceptweight", SqlDbType.Decimal, 9) { Value = model.inceptweight },
                new SqlParameter("@arrivepay", SqlDbType.Int, 4) { Value = model.arrivepay },
                new SqlParameter("@description", SqlDbType.NText) { Value = model.description },
                new SqlParameter("@addpriceladder", SqlDbType.Decimal, 9) { Value = model.addpriceladder },
                new SqlParameter("@addweightladder", SqlDbType.Decimal, 9) { Value = model.addweightladder },
                new SqlParameter("@boundprice", SqlDbType.NText) { Value = model.boundprice },
                new SqlParameter("@isspecial", SqlDbType.Int, 4) { Value = model.isspecial },
                new SqlParameter("@isused", SqlDbType.Int, 4) { Value = model.isused },
                new SqlParameter("@putoutid", SqlDbType.Int, 4) { Value = model.putoutid },
                new SqlParameter("@putouttyid", SqlDbType.Int, 4) { Value = model.putouttyid },
                new SqlParameter("@sort", SqlDbType.Int, 4) { Value = model.sort }
            };
            object obj = DbHelperSQL.GetSingle(strSql, parameters);
            // A null scalar means no id came back and is returned as 0. Otherwise the identity is
            // converted to an int; for example, 17 becomes 17.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Updates the row with the model's id; true when a row changed.
        /// </summary>
        public bool Update(Model.Deliver model)
        {
            // All thirteen data columns are overwritten, so any field a partly filled model leaves
            // unset replaces the stored value with whatever the model holds.
            string strSql = "update Deliver set "
                + "name=@name,inceptprice=@inceptprice,inceptweight=@inceptweight,arrivepay=@arrivepay,"
                + "description=@description,addpriceladder=@addpriceladder,addweightladder=@addweightladder,"
                + "boundprice=@boundprice,isspecial=@isspecial,isused=@isused,putoutid=@putoutid,"
                + "putouttyid=@putouttyid,sort=@sort"
                + " where id=@id";
            SqlParameter[] parameters =
            {
                new SqlParameter("@name", SqlDbType.NVarChar, 100) { Value = model.name },
                new SqlParameter("@inceptprice", SqlDbType.Decimal, 9) { Value = model.inceptprice },
                new SqlParameter("@inceptweight", SqlDbType.Decimal, 9) { Value = model.inceptweight },
                new SqlParameter("@arrivepay", SqlDbType.Int, 4) { Value = model.arrivepay },
                new SqlParameter("@description", SqlDbType.NText) { Value = model.description },
                new SqlParameter("@addpriceladder", SqlDbType.Decimal, 9) { Value = model.addpriceladder },
                new SqlParameter("@addweightladder", SqlDbType.Decimal, 9) { Value = model.addweightladder },
                new SqlParameter("@boundprice", SqlDbType.NText) { Value = model.boundprice },
                new SqlParameter("@isspecial", SqlDbType.Int, 4) { Value = model.isspecial },
                new SqlParameter("@isused", SqlDbType.Int, 4) { Value = model.isused },
                new SqlParameter("@putoutid", SqlDbType.Int, 4) { Value = model.putoutid },
                new SqlParameter("@putouttyid", SqlDbType.Int, 4) { Value = model.putouttyid },
                new SqlParameter("@sort", SqlDbType.Int, 4) { Value = model.sort },
                new SqlParameter("@id", SqlDbType.Int, 4) { Value = model.id }
            };
            // Returns true only when ExecuteSql reports at least one affected row, so an unknown
            // id gives false.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// Deletes the row with this id; true when a row was deleted.
        /// </summary>
        public bool Delete(int id)
        {
            string strSql = "delete from Deliver where id=@id";
            return DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }) > 0;
        }

        /// <summary>
        /// Deletes the rows whose id is in the comma-separated list; true when any was deleted.
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist is concatenated as is, so "2,4" gives "where id in (2,4)". It must hold at
            // least one id, since "in ()" is not valid SQL.
            return DbHelperSQL.ExecuteSql("delete from Deliver where id in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        public Model.Deliver GetModel(int id)
        {
            string strSql = "select top 1 * from Deliver where id=@id";
            DataSet ds = DbHelperSQL.Query(strSql, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id });
            // An id with no matching row yields an empty table and a null result, so the return
            // value must be checked before use.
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
            string strSql = "select * from Deliver";
            // A blank strWhere returns every row. Rows come back ordered by id, not by the sort
            // column; for example, strWhere "isused=1" gives "select * from Deliver where isused=1
            // order by id".
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by id");
        }

        /// <summary>
        /// Maps a row to the model.
        /// </summary>
        private Model.Deliver DataRowToModel(DataRow row)
        {
            Model.Deliver model = new Model.Deliver();
            // A DBNull column is skipped and the model keeps its initial value. A column missing
            // from the row makes the indexer throw, so the row must come from a select that
            // includes all fourteen names.
            if (row["id"] != DBNull.Value) model.id = Convert.ToInt32(row["id"]);
            if (row["name"] != DBNull.Value) model.name = row["name"].ToString();
            if (row["inceptprice"] != DBNull.Value) model.inceptprice = Convert.ToDecimal(row["inceptprice"]);
            if (row["inceptweight"] != DBNull.Value) model.inceptweight = Convert.ToDecimal(row["inceptweight"]);
            if (row["arrivepay"] != DBNull.Value) model.arrivepay = Convert.ToInt32(row["arrivepay"]);
            if (row["description"] != DBNull.Value) model.description = row["description"].ToString();
            if (row["addpriceladder"] != DBNull.Value) model.addpriceladder = Convert.ToDecimal(row["addpriceladder"]);
            if (row["addweightladder"] != DBNull.Value) model.addweightladder = Convert.ToDecimal(row["addweightladder"]);
            // boundprice is kept as text on both read and write, matching its NText parameter.
            if (row["boundprice"] != DBNull.Value) model.boundprice = row["boundprice"].ToString();
            if (row["isspecial"] != DBNull.Value) model.isspecial = Convert.ToInt32(row["isspecial"]);
            if (row["isused"] != DBNull.Value) model.isused = Convert.ToInt32(row["isused"]);
            if (row["putoutid"] != DBNull.Value) model.putoutid = Convert.ToInt32(row["putoutid"]);
            if (row["putouttyid"] != DBNull.Value) model.putouttyid = Convert.ToInt32(row["putouttyid"]);
            if (row["sort"] != DBNull.Value) model.sort = Convert.ToInt32(row["sort"]);
            return model;
        }
    }
}
