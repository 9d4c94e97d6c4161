using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.DBUtility;//Please add references
using VELTALIX.Shop.Common;
namespace Web.Shop.Data
{
	/// <summary>
	/// 站内信件
	/// </summary>
	public class SYS_MessageBox
    {
        /// <summary>
        /// 用户邮件数量
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public string GetUserMsgCount(string userID)
        {
            return DbHelperSQL.GetSingle("select count(1) as counts from SYS_MessageBox where CommStatus=0 and CommReceiveUser=@CommReceiveUser", new SqlParameter("@CommReceiveUser", userID)).ToString();
        }
        /// <summary>
        /// 更改消息状态
        /// </summary>
        /// <returns></returns>
        public int UpdateStatus(string userID,string msgID)
        {            
            return DbHelperSQL.ExecuteSql("update SYS_MessageBox set CommStatus=1 where CommReceiveUser=@CommReceiveUser and CommID=@CommID", new SqlParameter("@CommReceiveUser", userID), new SqlParameter("@CommID", msgID));
        }

        /// <summary>
        /// 设置所有消息为已读
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public int UpdateStatusList(string userID)
        {          
            return DbHelperSQL.ExecuteSql("update SYS_MessageBox set CommStatus=1 where CommReceiveUser=@CommReceiveUser and  CommStatus=0", new SqlParameter("@CommReceiveUser", userID));
        }

        #region 增删改查
        /// <summary>
        /// 添加系统通知
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        public int SYS_MessageBox_Add(VELTALIX.Shop.Model.SYS_MessageBox sm)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into SYS_MessageBox(");
            strSql.Append("CommTitle,CommBody,CommType,CommTime,CommSendUser,CommReceiveUser,CommStatus)");
            strSql.Append(" values (");
            strSql.Append("@CommTitle,@CommBody,@CommType,@CommTime,@CommSendUser,@CommReceiveUser,@CommStatus)");
            SqlParameter[] parameters = {
					new SqlParameter("@CommTitle", SqlDbType.VarChar,50),
					new SqlParameter("@CommBody", SqlDbType.VarChar,200),
					new SqlParameter("@CommType", SqlDbType.Int,4),
					new SqlParameter("@CommTime", SqlDbType.DateTime),
					new SqlParameter("@CommSendUser", SqlDbType.Int,4),
					new SqlParameter("@CommReceiveUser", SqlDbType.Int,4),
					new SqlParameter("@CommStatus", SqlDbType.Int,4)};
            parameters[0].Value = sm.CommTitle;
            parameters[1].Value = sm.CommBody;
            parameters[2].Value = sm.CommType;
            parameters[3].Value = sm.CommTime;
            parameters[4].Value = sm.CommSendUser;
            parameters[5].Value = sm.CommReceiveUser;
            parameters[6].Value = sm.CommStatus;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows != 1)
            {
                return 0;
            }
            else
            {
                return rows;
            }
        }
        #endregion
		
	}
}
