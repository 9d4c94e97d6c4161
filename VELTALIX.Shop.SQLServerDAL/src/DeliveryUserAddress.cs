/*
 * Reads and writes rows of the DeliveryUserAddress table through DbHelperSQL, keyed by the ID
 * column. Add and Update share one parameter array built by Parameters from the model. Delete and
 * GetModel build a single @ID parameter. DeleteList and GetList put their string argument straight
 * into the SQL text. GetModel turns the first matching row into a Model.DeliveryUserAddress with
 * DataRowToModel, and GetList returns the raw DataSet ordered by ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 DeliveryUserAddress
    /// </summary>
    public class DeliveryUserAddress : IDeliveryUserAddress
    {
        /// <summary>
        /// 增加一条数据，返回新ID
        /// </summary>
        public int Add(Model.DeliveryUserAddress model)
        {
            // Default is written as [Default] because DEFAULT is a reserved word in T-SQL. ID is
            // left out of the column list, and @@IDENTITY returns the value the database assigned
            // to it.
            string strSql = "insert into DeliveryUserAddress(UserID,UserName,AreaCode,AreaCodeInfo,Phone,Mobile,[Default],CommMemo,CommFlag,CommVet)"
                + " values (@UserID,@UserName,@AreaCode,@AreaCodeInfo,@Phone,@Mobile,@Default,@CommMemo,@CommFlag,@CommVet);select @@IDENTITY";
            // The array from Parameters also carries @ID, but the insert text never refers to it.
            object obj = DbHelperSQL.GetSingle(strSql, Parameters(model));
            // A null result from GetSingle becomes 0. Otherwise the numeric identity value is
            // converted to int.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.DeliveryUserAddress model)
        {
            // Every column except ID is overwritten from the model, including UserID, so the
            // caller must pass a fully filled model.
            string strSql = "update DeliveryUserAddress set UserID=@UserID,UserName=@UserName,AreaCode=@AreaCode,AreaCodeInfo=@AreaCodeInfo,"
                + "Phone=@Phone,Mobile=@Mobile,[Default]=@Default,CommMemo=@CommMemo,CommFlag=@CommFlag,CommVet=@CommVet where ID=@ID";
            // The result is true only when ExecuteSql reports at least one changed row. An unknown
            // ID gives false.
            return DbHelperSQL.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            SqlParameter parameter = new SqlParameter("@ID", SqlDbType.Int, 4);
            parameter.Value = ID;
            return DbHelperSQL.ExecuteSql("delete from DeliveryUserAddress where ID=@ID", parameter) > 0;
        }

        /// <summary>
        /// 批量删除数据，idlist 为逗号分隔的ID
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // idlist must be a non-empty list of ids. For example, "4,9" gives "where ID in
            // (4,9)".
            return DbHelperSQL.ExecuteSql("delete from DeliveryUserAddress where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时返回 null
        /// </summary>
        public Model.DeliveryUserAddress GetModel(int ID)
        {
            SqlParameter parameter = new SqlParameter("@ID", SqlDbType.Int, 4);
            parameter.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from DeliveryUserAddress where ID=@ID", parameter);
            // An empty result table means no row has this ID, so the method returns null.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from DeliveryUserAddress";
            // This check has the same effect as a whitespace test: null, "" and "  " all add no
            // where clause.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            // The order by comes after strWhere, so strWhere must not carry its own order by.
            return DbHelperSQL.Query(strSql + " order by ID");
        }

        /// <summary>
        /// 各列的参数（Add 不使用 @ID）
        /// </summary>
        private SqlParameter[] Parameters(Model.DeliveryUserAddress model)
        {
            // The array is shared by Add and Update. SqlClient matches these by name, so each name
            // must match a placeholder in the SQL text, while the order is free.
            SqlParameter[] parameters = {
                new SqlParameter("@UserID", SqlDbType.Int, 4),
                new SqlParameter("@UserName", SqlDbType.NVarChar, 50),
                new SqlParameter("@AreaCode", SqlDbType.NVarChar, 20),
                new SqlParameter("@AreaCodeInfo", SqlDbType.NVarChar, 200),
                new SqlParameter("@Phone", SqlDbType.NVarChar, 50),
                new SqlParameter("@Mobile", SqlDbType.NVarChar, 50),
                new SqlParameter("@Default", SqlDbType.Int, 4),
                new SqlParameter("@CommMemo", SqlDbType.NVarChar, 200),
                new SqlParameter("@CommFlag", SqlDbType.Int, 4),
                new SqlParameter("@CommVet", SqlDbType.NVarChar, 50),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            // The indexes below must stay in step with the array above. For example, index 6 is
            // @Default and index 10 is @ID.
            parameters[0].Value = model.UserID;
            parameters[1].Value = model.UserName;
            parameters[2].Value = model.AreaCode;
            parameters[3].Value = model.AreaCodeInfo;
            parameters[4].Value = model.Phone;
            parameters[5].Value = model.Mobile;
            parameters[6].Value = model.Default;
            parameters[7].Value = model.CommMemo;
            parameters[8].Value = model.CommFlag;
            parameters[9].Value = model.CommVet;
            parameters[10].Value = model.ID;
            return parameters;
        }

        /// <summary>
        /// 把一行数据转换为实体
        /// </summary>
        private Model.DeliveryUserAddress DataRowToModel(DataRow row)
        {
            Model.DeliveryUserAddress model = new Model.DeliveryUserAddress();
            // A NULL column is skipped, so the property keeps the value a new model has.
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["UserID"] != DBNull.Value) model.UserID = Convert.ToInt32(row["UserID"]);
            if (row["UserName"] != DBNull.Value) model.UserName = row["UserName"].ToString();
            if (row["AreaCode"] != DBNull.Value) model.AreaCode = row["AreaCode"].ToString();
            if (row["AreaCodeInfo"] != DBNull.Value) model.AreaCodeInfo = row["AreaCodeInfo"].ToString();
            if (row["Phone"] != DBNull.Value) model.Phone = row["Phone"].ToString();
            if (row["Mobile"] != DBNull.Value) model.Mobile = row["Mobile"].ToString();
            if (row["Default"] != DBNull.Value) model.Default = Convert.ToInt32(row["Default"]);
            if (row["CommMemo"] != DBNull.Value) model.CommMemo = row["CommMemo"].ToString();
            if (row["CommFlag"] != DBNull.Value) model.CommFlag = Convert.ToInt32(row["CommFlag"]);
            if (row["CommVet"] != DBNull.Value) model.CommVet = row["CommVet"].ToString();
            return model;
        }
    }
}
