/*
 * Maps the Article table to Model.Article through DbHelperSQL. Add and Update both take their
 * values from one parameter array built by Parameters. GetModel reads a single row by ID and maps
 * it with DataRowToModel. GetRecordCount and GetListByPage both read the table under the alias T,
 * so the same condition text, such as "T.TypeID=2", works in each. That lets a caller count
 * matching rows and then fetch them one page at a time.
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
    /// 数据访问类 Article
    /// </summary>
    public class Article : IArticle
    {
        /// <summary>
        /// 增加一条数据，返回新ID
        /// </summary>
        public int Add(Model.Article model)
        {
            // The insert and "select @@IDENTITY" form one batch, so GetSingle's scalar is the new
            // ID. A null scalar gives 0.
            string strSql = "insert into Article(TypeID,Title,Contents,SortNum,IsHot,IsShow,CreateBy,CreateTIme,UpdateBy,UpdateTime)"
                + " values (@TypeID,@Title,@Contents,@SortNum,@IsHot,@IsShow,@CreateBy,@CreateTIme,@UpdateBy,@UpdateTime);select @@IDENTITY";
            // The shared array still carries @ID. An unused named parameter does not disturb the
            // statement, so one builder serves both the insert and the update.
            object obj = DbHelperSQL.GetSingle(strSql, Parameters(model));
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Article model)
        {
            // Every column is overwritten, including CreateBy and CreateTIme. The model passed in
            // must therefore already carry the original creation values, or those values are
            // replaced.
            string strSql = "update Article set TypeID=@TypeID,Title=@Title,Contents=@Contents,SortNum=@SortNum,IsHot=@IsHot,IsShow=@IsShow,"
                + "CreateBy=@CreateBy,CreateTIme=@CreateTIme,UpdateBy=@UpdateBy,UpdateTime=@UpdateTime where ID=@ID";
            // Returns false when no row has model.ID.
            return DbHelperSQL.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>
        /// 批量删除数据，idlist 为逗号分隔的ID
        /// </summary>
        public bool DeleteList(string idlist)
        {
            // For example, idlist "4,8" deletes the articles with IDs 4 and 8. The method returns
            // true if at least one was removed.
            return DbHelperSQL.ExecuteSql("delete from Article where ID in (" + idlist + ")") > 0;
        }

        /// <summary>
        /// 得到一个对象实体，没有时返回 null
        /// </summary>
        public Model.Article GetModel(int ID)
        {
            SqlParameter parameter = new SqlParameter("@ID", SqlDbType.Int, 4);
            parameter.Value = ID;
            // The ID is bound as an int parameter instead of being placed in the SQL text.
            DataSet ds = DbHelperSQL.Query("select top 1 * from Article where ID=@ID", parameter);
            // No matching ID gives an empty first table, and null is returned before Rows[0] is
            // read.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // The alias T matches the one GetListByPage uses, so conditions written for one method
            // can be passed to the other.
            string strSql = "select count(1) from Article T";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql += " where " + strWhere;
            }
            // A null scalar from GetSingle is reported as a count of 0.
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
            // With no orderby, the highest ID comes first. Otherwise the trimmed text is inserted
            // as is, for example "T.SortNum desc".
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby.Trim());
            strSql.Append(") AS Row, T.* from Article T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // Worked example: startIndex 11 and endIndex 20 return rows 11 through 20 of the
            // numbered set, which is the second page of ten. The outer order by keeps them in Row
            // order.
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
        private SqlParameter[] Parameters(Model.Article model)
        {
            // Array positions are fixed, because the assignments below write to them by index.
            // Adding a column means adding its parameter here and assigning it at the same index
            // below.
            SqlParameter[] parameters = {
                new SqlParameter("@TypeID", SqlDbType.Int, 4),
                new SqlParameter("@Title", SqlDbType.NVarChar, 200),
                new SqlParameter("@Contents", SqlDbType.NText),
                new SqlParameter("@SortNum", SqlDbType.Int, 4),
                new SqlParameter("@IsHot", SqlDbType.Bit, 1),
                new SqlParameter("@IsShow", SqlDbType.Bit, 1),
                new SqlParameter("@CreateBy", SqlDbType.NVarChar, 50),
                new SqlParameter("@CreateTIme", SqlDbType.DateTime),
                new SqlParameter("@UpdateBy", SqlDbType.NVarChar, 50),
                new SqlParameter("@UpdateTime", SqlDbType.DateTime),
                new SqlParameter("@ID", SqlDbType.Int, 4)};
            parameters[0].Value = model.TypeID;
            parameters[1].Value = model.Title;
            parameters[2].Value = model.Contents;
            parameters[3].Value = model.SortNum;
            parameters[4].Value = model.IsHot;
            parameters[5].Value = model.IsShow;
            parameters[6].Value = model.CreateBy;
            parameters[7].Value = model.CreateTIme;
            parameters[8].Value = model.UpdateBy;
            parameters[9].Value = model.UpdateTime;
            parameters[10].Value = model.ID;
            return parameters;
        }

        /// <summary>
        /// 把一行数据转换为实体
        /// </summary>
        private Model.Article DataRowToModel(DataRow row)
        {
            // DBNull columns keep the model's default. Bit columns become bool and datetime
            // columns become DateTime through Convert.
            Model.Article model = new Model.Article();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            if (row["TypeID"] != DBNull.Value) model.TypeID = Convert.ToInt32(row["TypeID"]);
            if (row["Title"] != DBNull.Value) model.Title = row["Title"].ToString();
            if (row["Contents"] != DBNull.Value) model.Contents = row["Contents"].ToString();
            if (row["SortNum"] != DBNull.Value) model.SortNum = Convert.ToInt32(row["SortNum"]);
            if (row["IsHot"] != DBNull.Value) model.IsHot = Convert.ToBoolean(row["IsHot"]);
            if (row["IsShow"] != DBNull.Value) model.IsShow = Convert.ToBoolean(row["IsShow"]);
            if (row["CreateBy"] != DBNull.Value) model.CreateBy = row["CreateBy"].ToString();
            if (row["CreateTIme"] != DBNull.Value) model.CreateTIme = Convert.ToDateTime(row["CreateTIme"]);
            if (row["UpdateBy"] != DBNull.Value) model.UpdateBy = row["UpdateBy"].ToString();
            if (row["UpdateTime"] != DBNull.Value) model.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
            return model;
        }
    }
}
