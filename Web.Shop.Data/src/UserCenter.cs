/*
 * Supplies markup and data access for the member center: a fixed navigation menu, a user's
 * unpaid-order count and completed-order sum, delivery-address maintenance, area-name lookup and a
 * stored-procedure call made after a payment notice. The static methods return HTML. The instance
 * methods keep no state, so any instance works, and each call maps to one DbHelperSQL call (or
 * three for GetAreaCN). Address inserts and updates pass SqlParameter arrays. Other methods put
 * IDs into SQL text through int.Parse, so a non-numeric ID throws FormatException before any
 * query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;
using System.Data;
using VELTALIX.Shop.DBUtility;
using System.Data.SqlClient;

namespace Web.Shop.Data
{
    /// <summary>
    /// 2010-9-26
    /// 会员中心
    /// </summary>
    public class UserCenter
    {
        /// <summary>
        /// 获得用户中心菜单
        /// </summary>
        /// <returns></returns>
        public static string GetCenterMemu()
        {
            StringBuilder m_Shtml = new StringBuilder();
            // The menu is fixed text with no user data. Item divs carry ids h1–h14 out of order,
            // with no h5 or h10.
            m_Shtml.Append("<h2><a href=\"/UserCenter/home.aspx\">我的星悦城</a></h2>");
            m_Shtml.Append("<div class=\"leftmenu\">");
            /*我的订购*/
            m_Shtml.Append("<dl><dt>我的订购</dt>");
            m_Shtml.Append("<dd>");
            m_Shtml.Append("<div class=\"item\" id=\"h2\">");
            m_Shtml.Append("<a href=\"/UserCenter/MyOrder.aspx\">我的订单</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h4\">");
            m_Shtml.Append("<a href=\"/UserCenter/MyRebates.aspx\">我的返利</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h9\">");
            m_Shtml.Append("<a href=\"/UserCenter/OutRebates.aspx\">返利提现</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h14\">");
            m_Shtml.Append("<a href=\"/UserCenter/OutSpread.aspx\">推广提现</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h1\">");
            m_Shtml.Append("<a href=\"/UserCenter/SpreadRecord.aspx\">推广提成记录</a></div>");
            m_Shtml.Append("</dd>");
            /*帐户管理*/
            m_Shtml.Append("<dt>帐户管理</dt><dd>");
            m_Shtml.Append("<div class=\"item\" id=\"h6\"><a href=\"/UserCenter/MyAccountBalance.aspx\">预存货款</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h3\"><a href=\"/UserCenter/DeliveryAddress.aspx\">配送地址</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h8\"><a href=\"/UserCenter/MyAccount.aspx\">个人信息</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h7\"><a href=\"/UserCenter/SetPwd.aspx\">密码修改</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h12\"><a href=\"/UserCenter/SetSecPwd.aspx\">二级密码修改</a></div>");
            m_Shtml.Append("<div class=\"item\" id=\"h13\"><a href=\"/UserCenter/SetBank.aspx\">银行信息</a></div>");
            m_Shtml.Append("</dd><dt>互动交流</dt>");
            m_Shtml.Append("<dd>");
            m_Shtml.Append("<div class=\"item\" id=\"h11\"><a href=\"/UserCenter/MyMessage.aspx\">站内消息</a></div>");
            m_Shtml.Append("</dd></dl></div>");
            return m_Shtml.ToString();
        }
        /// <summary>
        /// 获得footer版权图文
        /// </summary>
        /// <returns></returns>
        public static string GetFootCopyRight()
        {
            // Always returns an empty string.
            return "";
        }

        /// <summary>
        /// 获得没有支付的订单
        /// </summary>
        /// <returns></returns>
        public string GetNoOrder(string userID)
        {
            // Counts SYS_Order rows with O_Status=0 for the user. COUNT always yields a number, 0
            // when nothing matches.
            return DbHelperSQL.GetSingle("select count(1) as counts from SYS_Order where  O_Status=0 and O_UserID="+int.Parse(userID)).ToString();
        }

        /// <summary>
        /// 获得成交量
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public string GetUserTotalSpend(string userID)
        {
            // This reads the Orders table, not SYS_Order, and sums TotalPrice where OrderStatus=5.
            // SUM over no rows is SQL NULL, and "0.00" is returned only when GetSingle gives back
            // null.
            object oValue = DbHelperSQL.GetSingle("select sum(TotalPrice) as sums from Orders where OrderStatus=5  and UserId=" + int.Parse(userID));
            if (oValue == null) return "0.00";
            return oValue.ToString();
        }

        #region 配送的地址
        /// <summary>
        /// 增加配送的地址
        /// </summary>
        /// <returns></returns>
        public int User_DeliveryAddress_Add(DeliveryUserAddress uda)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into DeliveryUserAddress(");
            strSql.Append("UserID,UserName,AreaCode,AreaCodeInfo,Phone,Mobile,[Default])");
            strSql.Append(" values (");
            strSql.Append("@UserID,@DA_UserName,@DA_AreaCode,@DA_AreaCodeInfo,@DA_Phone,@DA_Mobile,@DA_Default) ");
            // The declared sizes cap each string parameter, e.g. names at 20 and phones at 12
            // characters. SqlClient truncates longer input values to the declared Size.
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@DA_UserName", SqlDbType.VarChar,20),
					new SqlParameter("@DA_AreaCode", SqlDbType.VarChar,20),
					new SqlParameter("@DA_AreaCodeInfo", SqlDbType.VarChar,50),
					new SqlParameter("@DA_Phone", SqlDbType.VarChar,12),
					new SqlParameter("@DA_Mobile", SqlDbType.VarChar,12),
                    new SqlParameter("@DA_Default", SqlDbType.Int,4)
                                        };
            parameters[0].Value = uda.UserID;
            parameters[1].Value = uda.UserName;
            parameters[2].Value = uda.AreaCode;
            parameters[3].Value = uda.AreaCodeInfo;
            parameters[4].Value = uda.Phone;
            parameters[5].Value = uda.Mobile;
            parameters[6].Value = uda.Default;
            // Returns the affected-row count reported by ExecuteSql.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows;
        }
        /// <summary>
        /// 修改配送的地址
        /// </summary>
        /// <returns></returns>
        public int User_DeliveryAddress_Update(DeliveryUserAddress uda)
        {
            // Only the name, area and phone fields change. UserID and [Default] are left as they
            // are; [Default] is set by User_DeliveryAddress_Default.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update  DeliveryUserAddress set ");
            strSql.Append("UserName=@DA_UserName,AreaCode=@DA_AreaCode,");
            strSql.Append("AreaCodeInfo=@DA_AreaCodeInfo,Phone=@DA_Phone,");
            strSql.Append("Mobile=@DA_Mobile ");
            strSql.Append(" where ID=@DA_ID");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_UserName", SqlDbType.VarChar,20),
					new SqlParameter("@DA_AreaCode", SqlDbType.VarChar,20),
					new SqlParameter("@DA_AreaCodeInfo", SqlDbType.VarChar,50),
					new SqlParameter("@DA_Phone", SqlDbType.VarChar,12),
					new SqlParameter("@DA_Mobile", SqlDbType.VarChar,12),
					new SqlParameter("@DA_ID", SqlDbType.Int,4)
                                        };
            parameters[0].Value = uda.UserName;
            parameters[1].Value = uda.AreaCode;
            parameters[2].Value = uda.AreaCodeInfo;
            parameters[3].Value = uda.Phone;
            parameters[4].Value = uda.Mobile;
            parameters[5].Value = uda.ID;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows;
        }
        /// <summary>
        /// 设置默认配送地址
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="daID"></param>
        /// <returns></returns>
        public int User_DeliveryAddress_Default(string userID,string daID)
        {
            // Both updates run in one transaction: the chosen row gets [Default]=1 and every other
            // row of the user gets 0, leaving at most one default. If daID belongs to another
            // user, the first update matches nothing and the second clears all of this user's
            // defaults.
            List<string> sqllist = new List<string>();
            sqllist.Add("update DeliveryUserAddress set [Default]=1 where UserID=" + int.Parse(userID) + " and ID=" + int.Parse(daID) + "");
            sqllist.Add("update DeliveryUserAddress set [Default]=0 where UserID=" + int.Parse(userID) + " and ID<>" + int.Parse(daID) + "");
            return DbHelperSQL.ExecuteSqlTran(sqllist);
        }
        /// <summary>
        /// 获得配送表信息
        /// </summary>
        /// <param name="daID"></param>
        /// <returns></returns>
        public DataTable User_DeliveryAddress_Table(string daID)
        {
            // Returns the whole row, or an empty table when the ID does not exist.
            return DbHelperSQL.Query("select * from DeliveryUserAddress where ID=" + int.Parse(daID) + "").Tables[0];
        }
        /// <summary>
        /// 根据用户ID来获得地址列表
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataTable User_DeliveryAddress_List(string userID)
        {
            // All addresses of the user in no stated order, and an empty table if none.
            return DbHelperSQL.Query("select * from DeliveryUserAddress where UserID=" + int.Parse(userID) + "").Tables[0];
        }
        /// <summary>
        /// 根据用户ID来获得默认配送地址
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataTable User_DeliveryAddress_Default(string userID)
        {
            // Usually one row, and zero if the user has no default.
            return DbHelperSQL.Query("select * from DeliveryUserAddress where [Default]=1 and UserID=" + int.Parse(userID) + "").Tables[0];
        }
        /// <summary>
        /// 删除默认地址信息
        /// </summary>
        /// <param name="daID"></param>
        /// <returns></returns>
        public int User_DeliveryAddress_Del(string daID)
        {
            // Deletes by ID alone. The owner is not checked here, and a default address can be
            // deleted like any other.
            return DbHelperSQL.ExecuteSql("delete from DeliveryUserAddress where ID=" + int.Parse(daID) + " ");
        }
        #endregion
        /// <summary>
        /// 通过AreaCode获使用省市区
        /// </summary>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public string GetAreaCN(string areaCode)
        {
            // areaCode needs at least six characters or Substring throws
            // ArgumentOutOfRangeException. Its 2-, 4- and 6-character prefixes look up province,
            // city and district in turn. For "110105" that means "11", "1101" and "110105".
            string m_pcd = string.Empty;
            /*获得省*/
            m_pcd = DbHelperSQL.GetSingle("select top 1 AreaState from AreaCN where substring(areacode,1,2)='" + areaCode.Substring(0, 2).Replace("'", "''") + "'").ToString();
            /*获得市*/
            m_pcd += DbHelperSQL.GetSingle("select top 1 areacity from AreaCN where substring(areacode,1,4)='" + areaCode.Substring(0, 4).Replace("'", "''") + "'").ToString();
            /*获得区*/
            m_pcd += DbHelperSQL.GetSingle("select top 1 areacity from AreaCN where substring(areacode,1,6)='" + areaCode.Substring(0, 6).Replace("'", "''") + "'").ToString();
            // The three names are joined with no separator.
            return m_pcd;
        }

        /// <summary>
        /// 支付宝通知调用
        /// </summary>
        /// <param name="Score"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public int SavePaySuccess(long Score, int UserID,decimal money,int payType,string spreader,int type)
        {
            // @result is registered as an output parameter next to the six inputs for
            // GSP_GP_SaveAfterPaySucess.
            SqlParameter[] Parms = {
                                        DbHelperSQL.MakeInParam("@UserID", SqlDbType.Int, 0, UserID),
                                        DbHelperSQL.MakeInParam("@Score", SqlDbType.BigInt, 0, Score),
                                        DbHelperSQL.MakeInParam("@Money", SqlDbType.Decimal, 0, money),
                                        DbHelperSQL.MakeInParam("@PayType", SqlDbType.Decimal, 0, payType),
                                        DbHelperSQL.MakeInParam("@SpreadID", SqlDbType.NVarChar,50, spreader),
                                        DbHelperSQL.MakeInParam("@sType", SqlDbType.Int, 0, type),
                                        DbHelperSQL.MakeOutParam("@result", SqlDbType.Int, 0)
                                   };
            // Whatever RunProcf returns is passed through Convert.ToInt32.
            return Convert.ToInt32(DbHelperSQL.RunProcf("GSP_GP_SaveAfterPaySucess", Parms));
        }




    }
}
