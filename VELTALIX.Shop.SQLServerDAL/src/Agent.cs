/*
 * Stores merchant and agent rows of the Agent table in SQL Server through DbHelperSQL and maps
 * them to Model.Agent. Add and Update share one 19-parameter builder, Update appending @ID at the
 * end, and paging uses a shared start/end parameter pair. AgentLevel and ToAgent tie rows into a
 * hierarchy: UpdateSh moves a district's loose merchants (level -1) under the first level-3 agent
 * of that district. The list, count, page and delete methods insert caller SQL text as written, so
 * callers must pass valid fragments.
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
    /// 数据访问类 Agent
    /// </summary>
    public class Agent : IAgent
    {
        /// <summary>
        /// Column order must line up with the VALUES list in Add, since INSERT pairs columns and
        /// values by position; the parameters themselves bind by name, so their array order does
        /// not matter to SQL Server.
        /// </summary>
        private const string Columns = "LoginName,Password,McName,UserName,Mobile,Tel,Province,City,District,Address,ImageUrl,intro,AgentLevel,ToAgent,IsEnable,IsEnLm,sortNum,RmType,RmUserID";

        /// <summary>
        /// Adds an agent and returns its new ID.
        /// </summary>
        public int Add(Model.Agent model)
        {
            string sql = "insert into Agent(" + Columns + ") values (@LoginName,@Password,@McName,@UserName,@Mobile,@Tel,@Province,@City,@District,@Address,@ImageUrl,@intro,@AgentLevel,@ToAgent,@IsEnable,@IsEnLm,@sortNum,@RmType,@RmUserID);select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(sql, Parameters(model));
            // The new identity from the batch's trailing select, or 0 if none came back.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Writes every field of the agent.
        /// </summary>
        public bool Update(Model.Agent model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Agent set LoginName=@LoginName,Password=@Password,McName=@McName,UserName=@UserName,Mobile=@Mobile,Tel=@Tel,");
            strSql.Append("Province=@Province,City=@City,District=@District,Address=@Address,ImageUrl=@ImageUrl,intro=@intro,AgentLevel=@AgentLevel,");
            strSql.Append("ToAgent=@ToAgent,IsEnable=@IsEnable,IsEnLm=@IsEnLm,sortNum=@sortNum,RmType=@RmType,RmUserID=@RmUserID where ID=@ID");
            SqlParameter[] parameters = Parameters(model);
            SqlParameter id = new SqlParameter("@ID", SqlDbType.Int, 4);
            id.Value = model.ID;
            // The shared 19 parameters are copied into an array one longer so @ID sits in the last
            // slot; Parameters builds new SqlParameter objects on each call, so nothing is shared
            // with Add.
            SqlParameter[] all = new SqlParameter[parameters.Length + 1];
            parameters.CopyTo(all, 0);
            all[parameters.Length] = id;
            // False when no agent has model.ID. Every column is rewritten, so empty strings read
            // back by DataRowToModel are saved as empty strings, not NULL.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), all) > 0;
        }

        /// <summary>
        /// Deletes the agents whose IDs are listed ("0,3,5").
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            // IDlist is placed into the IN list as written and must hold one or more
            // comma-separated integers; true if any row was removed.
            return DbHelperSQL.ExecuteSql("delete from Agent where ID in (" + IDlist + ")") > 0;
        }

        /// <summary>
        /// Puts the loose merchants (AgentLevel -1) of a district under that district's agent (level 3), as merchants (level 0).
        /// </summary>
        public void UpdateSh(int district)
        {
            SqlParameter p = new SqlParameter("@District", SqlDbType.Int, 4);
            p.Value = district;
            // Takes the lowest-ID level-3 agent of the district; when a district has several, only
            // that one receives merchants here.
            object agentID = DbHelperSQL.GetSingle("select top 1 ID from Agent where AgentLevel=3 and District=@District order by ID", p);
            // With no level-3 agent the method returns without changes, and the loose merchants
            // keep level -1.
            if (agentID == null)
            {
                return;
            }
            SqlParameter[] parameters = {
                new SqlParameter("@ToAgent", SqlDbType.Int, 4),
                new SqlParameter("@District", SqlDbType.Int, 4)};
            parameters[0].Value = Convert.ToInt32(agentID);
            parameters[1].Value = district;
            // Example: district 12 with level-3 agents 7 and 9 and loose merchants 20 and 21 ends
            // with both merchants at ToAgent 7, AgentLevel 0; rows at other levels are untouched.
            DbHelperSQL.ExecuteSql("update Agent set ToAgent=@ToAgent,AgentLevel=0 where AgentLevel=-1 and District=@District", parameters);
        }

        /// <summary>
        /// The agent with this ID, or null.
        /// </summary>
        public Model.Agent GetModel(int ID)
        {
            SqlParameter p = new SqlParameter("@ID", SqlDbType.Int, 4);
            p.Value = ID;
            DataSet ds = DbHelperSQL.Query("select top 1 * from Agent where ID=@ID", p);
            // Null when no agent has this ID.
            return ds.Tables[0].Rows.Count > 0 ? DataRowToModel(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// A blank strWhere lists every agent; otherwise it is used as the condition as written.
        /// The result is ordered by ascending ID.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select * from Agent");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by ID");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Number of agents matching strWhere, or of all agents when it is blank; 0 only if the
        /// helper returns nothing.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select count(1) from Agent");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Rows startIndex..endIndex (1-based, inclusive) of the agents matching strWhere in the given order.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by ");
            // Unlike Admin, orderby is used as given, with no "T." prefix added, so it must name
            // Agent columns directly or through T; a blank value means newest ID first.
            strSql.Append(string.IsNullOrEmpty(orderby) || orderby.Trim() == "" ? "T.ID desc" : orderby);
            strSql.Append(") AS Row, T.* from Agent T");
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // The outer order by TT.Row keeps the page in the requested sort; startIndex 21,
            // endIndex 40 returns the second page of 20.
            strSql.Append(" ) TT WHERE TT.Row between @startIndex and @endIndex order by TT.Row");
            return DbHelperSQL.Query(strSql.ToString(), PageParameters(startIndex, endIndex));
        }

        /// <summary>
        /// Builds the inclusive 1-based row range used by GetListByPage.
        /// </summary>
        private static SqlParameter[] PageParameters(int startIndex, int endIndex)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@startIndex", SqlDbType.Int, 4),
                new SqlParameter("@endIndex", SqlDbType.Int, 4)};
            parameters[0].Value = startIndex;
            parameters[1].Value = endIndex;
            return parameters;
        }

        /// <summary>
        /// Builds one parameter per entry of Columns, in the same order; declared sizes are 100 for
        /// McName, 200 for Address, 500 for ImageUrl and 50 for the other text fields, intro is
        /// NText, and Province, City and District are bound as integers.
        /// </summary>
        private static SqlParameter[] Parameters(Model.Agent model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@LoginName", SqlDbType.NVarChar, 50),
                new SqlParameter("@Password", SqlDbType.NVarChar, 50),
                new SqlParameter("@McName", SqlDbType.NVarChar, 100),
                new SqlParameter("@UserName", SqlDbType.NVarChar, 50),
                new SqlParameter("@Mobile", SqlDbType.NVarChar, 50),
                new SqlParameter("@Tel", SqlDbType.NVarChar, 50),
                new SqlParameter("@Province", SqlDbType.Int, 4),
                new SqlParameter("@City", SqlDbType.Int, 4),
                new SqlParameter("@District", SqlDbType.Int, 4),
                new SqlParameter("@Address", SqlDbType.NVarChar, 200),
                new SqlParameter("@ImageUrl", SqlDbType.NVarChar, 500),
                new SqlParameter("@intro", SqlDbType.NText),
                new SqlParameter("@AgentLevel", SqlDbType.Int, 4),
                new SqlParameter("@ToAgent", SqlDbType.Int, 4),
                new SqlParameter("@IsEnable", SqlDbType.Int, 4),
                new SqlParameter("@IsEnLm", SqlDbType.Int, 4),
                new SqlParameter("@sortNum", SqlDbType.Int, 4),
                new SqlParameter("@RmType", SqlDbType.Int, 4),
                new SqlParameter("@RmUserID", SqlDbType.Int, 4)};
            parameters[0].Value = model.LoginName;
            parameters[1].Value = model.Password;
            parameters[2].Value = model.McName;
            parameters[3].Value = model.UserName;
            parameters[4].Value = model.Mobile;
            parameters[5].Value = model.Tel;
            parameters[6].Value = model.Province;
            parameters[7].Value = model.City;
            parameters[8].Value = model.District;
            parameters[9].Value = model.Address;
            parameters[10].Value = model.ImageUrl;
            parameters[11].Value = model.intro;
            parameters[12].Value = model.AgentLevel;
            parameters[13].Value = model.ToAgent;
            parameters[14].Value = model.IsEnable;
            parameters[15].Value = model.IsEnLm;
            parameters[16].Value = model.sortNum;
            parameters[17].Value = model.RmType;
            parameters[18].Value = model.RmUserID;
            return parameters;
        }

        /// <summary>
        /// Text columns are read with ToString, so a NULL becomes an empty string rather than null;
        /// integer columns are set only when not DBNull and otherwise stay 0. A row lacking any
        /// listed column makes the indexer throw.
        /// </summary>
        private Model.Agent DataRowToModel(DataRow row)
        {
            Model.Agent model = new Model.Agent();
            if (row["ID"] != DBNull.Value) model.ID = Convert.ToInt32(row["ID"]);
            model.LoginName = row["LoginName"].ToString();
            model.Password = row["Password"].ToString();
            model.McName = row["McName"].ToString();
            model.UserName = row["UserName"].ToString();
            model.Mobile = row["Mobile"].ToString();
            model.Tel = row["Tel"].ToString();
            if (row["Province"] != DBNull.Value) model.Province = Convert.ToInt32(row["Province"]);
            if (row["City"] != DBNull.Value) model.City = Convert.ToInt32(row["City"]);
            if (row["District"] != DBNull.Value) model.District = Convert.ToInt32(row["District"]);
            model.Address = row["Address"].ToString();
            model.ImageUrl = row["ImageUrl"].ToString();
            model.intro = row["intro"].ToString();
            if (row["AgentLevel"] != DBNull.Value) model.AgentLevel = Convert.ToInt32(row["AgentLevel"]);
            if (row["ToAgent"] != DBNull.Value) model.ToAgent = Convert.ToInt32(row["ToAgent"]);
            if (row["IsEnable"] != DBNull.Value) model.IsEnable = Convert.ToInt32(row["IsEnable"]);
            if (row["IsEnLm"] != DBNull.Value) model.IsEnLm = Convert.ToInt32(row["IsEnLm"]);
            if (row["sortNum"] != DBNull.Value) model.sortNum = Convert.ToInt32(row["sortNum"]);
            if (row["RmType"] != DBNull.Value) model.RmType = Convert.ToInt32(row["RmType"]);
            if (row["RmUserID"] != DBNull.Value) model.RmUserID = Convert.ToInt32(row["RmUserID"]);
            return model;
        }
    }
}
