/*
 * Reads and updates site-wide settings in SiteConfig. The row treated as current is the one with
 * the largest ID. A caller can pass GetMaxId's result to GetModel and, after editing, hand the
 * model to Update, which finds the row by the model's ID. No method here inserts a row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 SiteConfig
    /// </summary>
    public class SiteConfig : ISiteConfig
    {
        /// <summary>
        /// 当前配置行的ID，即最大的 ID（没有数据时为 0）
        /// </summary>
        public int GetMaxId()
        {
            object obj = DbHelperSQL.GetSingle("select max(ID) from SiteConfig");
            // A null from GetSingle gives 0, and GetModel(0) then returns null unless a row with
            // ID 0 exists.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.SiteConfig model)
        {
            // All nine setting columns are overwritten from the model, so it should come from
            // GetModel with only the intended fields changed.
            string strSql = "update SiteConfig set SiteTitle=@SiteTitle,SiteDomian=@SiteDomian,Tel=@Tel,Fax=@Fax,Email=@Email,"
                + "LogoPath=@LogoPath,CopyRight=@CopyRight,MeteInfo=@MeteInfo,MeteKey=@MeteKey where ID=@ID";
            SqlParameter[] parameters = {
                new SqlParameter("@SiteTitle", SqlDbType.NVarChar, 200),
                new SqlParameter("@SiteDomian", SqlDbType.NVarChar, 200),
                new SqlParameter("@Tel", SqlDbType.NVarChar, 50),
                new SqlParameter("@Fax", SqlDbType.NVarChar, 50),
                new SqlParameter("@Email", SqlDbType.NVarChar, 100),
                new SqlParameter("@LogoPath", SqlDbType.NVarChar, 200),
                new SqlParameter("@CopyRight", SqlDbType.NVarChar, 2000),
                new SqlParameter("@MeteInfo", SqlDbType.NVarChar, 1000),
                new SqlParameter("@MeteKey", SqlDbType.NVarChar, 1000),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.SiteTitle;
            parameters[1].Value = model.SiteDomian;
            parameters[2].Value = model.Tel;
            parameters[3].Value = model.Fax;
            parameters[4].Value = model.Email;
            parameters[5].Value = model.LogoPath;
            parameters[6].Value = model.CopyRight;
            parameters[7].Value = model.MeteInfo;
            parameters[8].Value = model.MeteKey;
            parameters[9].Value = model.ID;
            // True only when the ID matched a row and that row was written.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时返回 null
        /// </summary>
        public Model.SiteConfig GetModel(int ID)
        {
            SqlParameter parameter = new SqlParameter("@ID", SqlDbType.Int, 4);
            parameter.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from SiteConfig where ID=@ID", parameter);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.SiteConfig model = new Model.SiteConfig();
            // Only columns that are not DBNull are copied; a null column leaves that property at
            // the model's default.
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["SiteTitle"] != DBNull.Value) model.SiteTitle = row["SiteTitle"].ToString();
            if (row["SiteDomian"] != DBNull.Value) model.SiteDomian = row["SiteDomian"].ToString();
            if (row["Tel"] != DBNull.Value) model.Tel = row["Tel"].ToString();
            if (row["Fax"] != DBNull.Value) model.Fax = row["Fax"].ToString();
            if (row["Email"] != DBNull.Value) model.Email = row["Email"].ToString();
            if (row["LogoPath"] != DBNull.Value) model.LogoPath = row["LogoPath"].ToString();
            if (row["CopyRight"] != DBNull.Value) model.CopyRight = row["CopyRight"].ToString();
            if (row["MeteInfo"] != DBNull.Value) model.MeteInfo = row["MeteInfo"].ToString();
            if (row["MeteKey"] != DBNull.Value) model.MeteKey = row["MeteKey"].ToString();
            return model;
        }
    }
}
