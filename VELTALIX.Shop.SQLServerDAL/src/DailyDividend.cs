/*
 * Reads, counts, pages and updates rows of the DailyDividend table through DbHelperSQL; there is
 * no insert or delete here. Update writes only AdjustmentBonus, Staus, OperBy and OperTime on the
 * row chosen by ID and leaves every other column as it was. GetModel maps one row through
 * DataRowToModel. GetRecordCount and GetListByPage accept the same optional where text, so a
 * caller can count the matching rows and then fetch them one page at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.SQLServerDAL
{
    /// <summary>
    /// 数据访问类 DailyDividend
    /// </summary>
    public class DailyDividend : IDailyDividend
    {
        /// <summary>
        /// 更新结算信息（调整后的分红、状态、操作人、操作时间）
        /// </summary>
        public bool Update(Model.DailyDividend model)
        {
            string strSql = "update DailyDividend set AdjustmentBonus=@AdjustmentBonus,Staus=@Staus,OperBy=@OperBy,OperTime=@OperTime where ID=@ID";
            SqlParameter[] parameters = {
                new SqlParameter("@AdjustmentBonus", SqlDbType.Decimal, 9),
                new SqlParameter("@Staus", SqlDbType.Bit, 1),
                new SqlParameter("@OperBy", SqlDbType.NVarChar, 50),
                new SqlParameter("@OperTime", SqlDbType.DateTime),
                new SqlParameter("@ID", SqlDbType.Int, 4)
            };
            parameters[0].Value = model.AdjustmentBonus;
            parameters[1].Value = model.Staus;
            parameters[2].Value = model.OperBy;
            // DateTime.MinValue is below the earliest value SQL Server's datetime type accepts
            // (the year 1753), so an unset OperTime is stored as NULL instead of making the update
            // fail.
            parameters[3].Value = model.OperTime == DateTime.MinValue ? (object)DBNull.Value : model.OperTime;
            parameters[4].Value = model.ID;
            // A missing ID changes no rows, so the method returns false.
            return DbHelperSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时为 null
        /// </summary>
        public Model.DailyDividend GetModel(int ID)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@ID", SqlDbType.Int, 4)
            };
            parameters[0].Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from DailyDividend where ID=@ID", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            string strSql = "select count(1) from DailyDividend";
            // A null, empty or blank strWhere counts the whole table. Otherwise the text is
            // appended as the predicate, so "Staus=0" gives "select count(1) from DailyDividend
            // where Staus=0".
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            object obj = DbHelperSQL.GetSingle(strSql);
            // count(1) always yields a number, and a null scalar is treated as 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 分页获取数据列表：第 startIndex 到 endIndex 行（从 1 起，含两端）
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // ROW_NUMBER numbers the rows in the given order, which defaults to ID desc. orderby
            // is written right after "T.", so it must begin with a column name; for example,
            // "OperTime asc" becomes "order by T.OperTime asc".
            string strSql = "SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by T."
                + (string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "ID desc" : orderby.Trim())
                + ") AS Row, T.* from DailyDividend T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " WHERE " + strWhere;
            }
            // Row starts at 1 and between includes both ends, so startIndex 11 and endIndex 20
            // return the second page of ten. The where filter is applied before numbering, and
            // each returned row carries the extra Row column.
            strSql += " ) TT WHERE TT.Row between @startIndex and @endIndex";
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)
            };
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return DbHelperSQL.Query(strSql, parameters);
        }

        /// <summary>
        /// Copies only ID, AdjustmentBonus, Staus, OperBy and OperTime, skipping any that are
        /// DBNull, so the other columns fetched by select * do not reach the model.
        /// </summary>
        private Model.DailyDividend DataRowToModel(DataRow row)
        {
            Model.DailyDividend model = new Model.DailyDividend();
            if (row["ID"] != DBNull.Value)
            {
                model.ID = Convert.ToInt32(row["ID"]);
            }
            if (row["AdjustmentBonus"] != DBNull.Value)
            {
                model.AdjustmentBonus = Convert.ToDecimal(row["AdjustmentBonus"]);
            }
            if (row["Staus"] != DBNull.Value)
            {
                model.Staus = Convert.ToBoolean(row["Staus"]);
            }
            if (row["OperBy"] != DBNull.Value)
            {
                model.OperBy = row["OperBy"].ToString();
            }
            if (row["OperTime"] != DBNull.Value)
            {
                model.OperTime = Convert.ToDateTime(row["OperTime"]);
            }
            return model;
        }
    }
}
