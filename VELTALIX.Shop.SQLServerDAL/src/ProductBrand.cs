/*
 * Reads and writes rows of the ProductBrand table through DbHelperSQL: it inserts and returns the
 * new identity, updates by ID, deletes a list of IDs, loads one row into a Model.ProductBrand, and
 * returns filtered, counted or paged row sets. Add and Update take their values from the one
 * Parameters builder, so a column added there reaches both writes. The filter and order strings
 * are put into the SQL text as given, so they must be valid T-SQL for this table.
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
    /// 数据访问类 ProductBrand
    /// </summary>
    public class ProductBrand : IProductBrand
    {
        /// <summary>
        /// 增加一条数据，返回新ID
        /// </summary>
        public int Add(Model.ProductBrand model)
        {
            // Both statements run as one batch, so the single scalar GetSingle returns is the
            // identity value the insert created.
            string strSql = "insert into ProductBrand(name,CID,image,description,isrecommend,sort)"
                + " values (@name,@CID,@image,@description,@isrecommend,@sort);select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(strSql, Parameters(model));
            // A null scalar becomes 0. Otherwise the identity is converted to int, for example 42
            // becomes 42.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.ProductBrand model)
        {
            string strSql = "update ProductBrand set name=@name,CID=@CID,image=@image,description=@description,isrecommend=@isrecommend,sort=@sort where ID=@ID";
            // Gives true only when the helper reports more than zero rows, so a model whose ID has
            // no row gives false.
            return DbHelperSQL.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>
        /// 批量删除数据，idlist 为逗号分隔的ID
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // The list goes into the IN clause as written, for example "3,5,8" gives "where ID in
            // (3,5,8)", so it must hold only comma-separated IDs.
            return DbHelperSQL.ExecuteSql("delete from ProductBrand where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时返回 null
        /// </summary>
        public Model.ProductBrand GetModel(int ID)
        {
            SqlParameter parameter = new SqlParameter("@ID", SqlDbType.Int, 4);
            parameter.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from ProductBrand where ID=@ID", parameter);
            // When no row has this ID the method returns null, so callers must check for it.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.ProductBrand model = new Model.ProductBrand();
            // Each column is checked for DBNull first, so a NULL column leaves that model field at
            // its default.
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["name"] != DBNull.Value) model.name = row["name"].ToString();
            // CID is read back as text, matching the VarChar parameter used on writes.
            if (row["CID"] != DBNull.Value) model.CID = row["CID"].ToString();
            if (row["image"] != DBNull.Value) model.image = row["image"].ToString();
            if (row["description"] != DBNull.Value) model.description = row["description"].ToString();
            if (row["isrecommend"] != DBNull.Value) model.isrecommend = Convert.ToInt32(row["isrecommend"]);
            if (row["sort"] != DBNull.Value) model.sort = Convert.ToInt32(row["sort"]);
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from ProductBrand";
            // A filter that is null, empty or only spaces adds no where clause, so every row is
            // returned.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql + " order by ID");
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // The table alias T lets the same filter, written with T. prefixes, also work in
            // GetListByPage.
            string strSql = "select count(1) from ProductBrand T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 分页获取数据列表，startIndex 与 endIndex 为从 1 起的行号（含两端）
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // With no orderby the rows are numbered newest ID first. Otherwise the trimmed text
            // becomes the ROW_NUMBER ordering as it stands.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby.Trim());
            strSql.Append(") AS Row, T.* from ProductBrand T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // BETWEEN includes both ends, so startIndex 11 and endIndex 20 return rows 11 to 20,
            // the second page of ten.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 各列的参数（Add 不使用 @ID）
        /// </summary>
        private SqlParameter[] Parameters(Model.ProductBrand model)
        {
            // The values below are set by array position, so the order here must match the
            // assignments. @ID stays last for Update's where clause.
            SqlParameter[] parameters = {
                new SqlParameter("@name", SqlDbType.NVarChar, 100),
                new SqlParameter("@CID", SqlDbType.VarChar, 500),
                new SqlParameter("@image", SqlDbType.NVarChar, 200),
                new SqlParameter("@description", SqlDbType.NText),
                new SqlParameter("@isrecommend", SqlDbType.Int, 4),
                new SqlParameter("@sort", SqlDbType.Int, 4),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.name;
            parameters[1].Value = model.CID;
            parameters[2].Value = model.image;
            parameters[3].Value = model.description;
            parameters[4].Value = model.isrecommend;
            parameters[5].Value = model.sort;
            parameters[6].Value = model.ID;
            return parameters;
        }
    }
}
