/*
 * Stores the extra profile of a member in the MembersInfo table, keyed by UID. UID is the member's
 * ID and is supplied by the caller. Add and Update share the parameter array built by Parameters.
 * GetModel maps the first matching row itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 MembersInfo（主键 UID 即会员ID）
    /// </summary>
    public class MembersInfo : IMembersInfo
    {
        /// <summary>
        /// 增加一条数据，返回 UID（失败为 0）
        /// </summary>
        public int Add(Model.MembersInfo model)
        {
            // UID is written explicitly and no identity value is read back.
            string strSql = "insert into MembersInfo(UID,WorkRange,Sex,MobilePhone,HomePhone,Birthday)"
                + " values (@UID,@WorkRange,@Sex,@MobilePhone,@HomePhone,@Birthday)";
            // Because UID comes from the caller, success returns the model's own UID. For example,
            // adding UID 15 returns 15, and a failed insert returns 0.
            return DbHelperSQL.ExecuteSql(strSql, Parameters(model)) > 0 ? model.UID : 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.MembersInfo model)
        {
            // UID only picks the row and is never changed. A UID with no row gives false.
            string strSql = "update MembersInfo set WorkRange=@WorkRange,Sex=@Sex,MobilePhone=@MobilePhone,HomePhone=@HomePhone,Birthday=@Birthday where UID=@UID";
            return DbHelperSQL.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>
        /// 得到会员的资料，没有时返回 null
        /// </summary>
        public Model.MembersInfo GetModel(int UID)
        {
            SqlParameter parameter = new SqlParameter("@UID", SqlDbType.Int, 4);
            parameter.Value = UID;
            // "top 1" plus the empty-table check below yields one model or null.
            DataSet ds = DbHelperSQL.Query("select top 1 * from MembersInfo where UID=@UID", parameter);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.MembersInfo model = new Model.MembersInfo();
            // A NULL column is skipped, so the property keeps the value a new model has.
            if (row["UID"] != DBNull.Value) model.UID = Convert.ToInt32(row["UID"]);
            if (row["WorkRange"] != DBNull.Value) model.WorkRange = row["WorkRange"].ToString();
            if (row["Sex"] != DBNull.Value) model.Sex = Convert.ToInt32(row["Sex"]);
            if (row["MobilePhone"] != DBNull.Value) model.MobilePhone = row["MobilePhone"].ToString();
            if (row["HomePhone"] != DBNull.Value) model.HomePhone = row["HomePhone"].ToString();
            if (row["Birthday"] != DBNull.Value) model.Birthday = Convert.ToDateTime(row["Birthday"]);
            return model;
        }

        /// <summary>
        /// 各列的参数
        /// </summary>
        private SqlParameter[] Parameters(Model.MembersInfo model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@UID", SqlDbType.Int, 4),
                new SqlParameter("@WorkRange", SqlDbType.NVarChar, 50),
                new SqlParameter("@Sex", SqlDbType.Int, 4),
                new SqlParameter("@MobilePhone", SqlDbType.NVarChar, 50),
                new SqlParameter("@HomePhone", SqlDbType.NVarChar, 50),
                new SqlParameter("@Birthday", SqlDbType.DateTime)};
            parameters[0].Value = model.UID;
            parameters[1].Value = model.WorkRange;
            parameters[2].Value = model.Sex;
            parameters[3].Value = model.MobilePhone;
            parameters[4].Value = model.HomePhone;
            // Birthday is passed as it is, with no conversion of an unset date to NULL.
            parameters[5].Value = model.Birthday;
            return parameters;
        }
    }
}
