/*
 * Stores and reads product picture rows in the Product_Pic table through DbHelperSQL. Add and
 * Update share one parameter array built by Parameters, and SQL Server matches parameters to the
 * statement by name, so the insert simply never references @Pic_ID. GetModelByProductID maps one
 * row back to a model, leaving any NULL column at the model's default.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 Product_Pic
    /// </summary>
    public class Product_Pic : IProduct_Pic
    {
        /// <summary>
        /// 增加一条数据（上传时间取当前时间），返回新ID
        /// </summary>
        public int Add(Model.Product_Pic model)
        {
            // Pic_Opratedatetime is filled by the server with getdate(), so the model's own value
            // for it is ignored; select @@IDENTITY in the same batch returns the new Pic_ID.
            string strSql = "insert into Product_Pic(Pic_Number,Pic_Path,Pic_SourceName,Pic_CommID,Pic_Opratedatetime,UserID,Pic_Type)"
                + " values (@Pic_Number,@Pic_Path,@Pic_SourceName,@Pic_CommID,getdate(),@UserID,@Pic_Type);select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(strSql, Parameters(model));
            // A null result from GetSingle becomes 0, so callers can read 0 as no ID obtained.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Product_Pic model)
        {
            // Pic_Opratedatetime is not in the set list, so an update keeps the time stamped at
            // insert.
            string strSql = "update Product_Pic set Pic_Number=@Pic_Number,Pic_Path=@Pic_Path,Pic_SourceName=@Pic_SourceName,"
                + "Pic_CommID=@Pic_CommID,UserID=@UserID,Pic_Type=@Pic_Type where Pic_ID=@Pic_ID";
            // True when at least one row with this Pic_ID changed; a model whose Pic_ID matches no
            // row gives false.
            return DbHelperSQL.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>
        /// 得到商品的图片记录（Pic_ID 最小的一行），没有时返回 null
        /// </summary>
        public Model.Product_Pic GetModelByProductID(int ProductID)
        {
            SqlParameter parameter = new SqlParameter("@Pic_CommID", SqlDbType.Int, 4);
            parameter.Value = ProductID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Product_Pic where Pic_CommID=@Pic_CommID order by Pic_ID asc", parameter);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.Product_Pic model = new Model.Product_Pic();
            // Each column is copied only when it is not NULL, so a NULL column leaves the model
            // property at its default.
            if (row["Pic_ID"] != DBNull.Value) model.Pic_ID = Convert.ToInt32(row["Pic_ID"]);
            if (row["Pic_Number"] != DBNull.Value) model.Pic_Number = row["Pic_Number"].ToString();
            if (row["Pic_Path"] != DBNull.Value) model.Pic_Path = row["Pic_Path"].ToString();
            if (row["Pic_SourceName"] != DBNull.Value) model.Pic_SourceName = row["Pic_SourceName"].ToString();
            if (row["Pic_CommID"] != DBNull.Value) model.Pic_CommID = Convert.ToInt32(row["Pic_CommID"]);
            if (row["Pic_Opratedatetime"] != DBNull.Value) model.Pic_Opratedatetime = Convert.ToDateTime(row["Pic_Opratedatetime"]);
            if (row["UserID"] != DBNull.Value) model.UserID = Convert.ToInt32(row["UserID"]);
            if (row["Pic_Type"] != DBNull.Value) model.Pic_Type = Convert.ToInt32(row["Pic_Type"]);
            return model;
        }

        /// <summary>
        /// 各列的参数（Add 不使用 @Pic_ID）
        /// </summary>
        private SqlParameter[] Parameters(Model.Product_Pic model)
        {
            // The order here must stay in step with the index-based assignments below; index 6 is
            // @Pic_ID, which only Update's where clause uses.
            SqlParameter[] parameters = {
                new SqlParameter("@Pic_Number", SqlDbType.VarChar, 20),
                new SqlParameter("@Pic_Path", SqlDbType.NVarChar, 1000),
                new SqlParameter("@Pic_SourceName", SqlDbType.NVarChar, 50),
                new SqlParameter("@Pic_CommID", SqlDbType.Int, 4),
                new SqlParameter("@UserID", SqlDbType.Int, 4),
                new SqlParameter("@Pic_Type", SqlDbType.Int, 4),
                new SqlParameter("@Pic_ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.Pic_Number;
            parameters[1].Value = model.Pic_Path;
            parameters[2].Value = model.Pic_SourceName;
            parameters[3].Value = model.Pic_CommID;
            parameters[4].Value = model.UserID;
            parameters[5].Value = model.Pic_Type;
            parameters[6].Value = model.Pic_ID;
            return parameters;
        }
    }
}
