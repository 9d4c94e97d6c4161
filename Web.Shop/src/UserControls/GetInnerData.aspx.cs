/*
 * Answers front-end script requests. Page_Load reads FuncNo, oID, oNa and pageNo from the request.
 * SetExecMethods then uses FuncNo to pick one handler and writes that handler's string result
 * straight into the response. The handlers cover the category menu, account and referrer checks,
 * region dropdowns, cart edits, order totals and order creation. Cart work finds the cart with
 * Utils.GetShopCartCode(). Numeric request text goes through SqlNum and string text through SqlStr
 * before it is joined into SQL. SetEndOrderPrice and DirectBuy store the payable total in
 * Session["allTotal"], which AllPageAddOrder reads, so one of them must run before an order is
 * created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using VELTALIX.Shop.Common;
using Web.Shop.Data;
using VELTALIX.Shop.DBUtility;

namespace Web.Shop.UserControls
{
    public class GetInnerData :System.Web.UI.Page
    {
        /// <summary>
        /// File extension added to product page links in GetPageTopShopCartInfo. It is read from
        /// appSettings when the page instance is created.
        /// </summary>
        private string m_FileExt = System.Configuration.ConfigurationManager.AppSettings["FileExtension"];
        /// <summary>
        /// Set from Utils.GetUserIdentity inside each cart and order handler before that handler
        /// uses it.
        /// </summary>
        private string m_UserID;
        /// <summary>
        /// Holds SQL text built and run inside the same handler call.
        /// </summary>
        private string m_SqlParams;
        private string m_PageNo;
        /// <summary>
        /// ThreadStatic gives each thread its own copy. The field only carries the link being built
        /// inside GetProList and GetProList1.
        /// </summary>
        [ThreadStatic]
        public static string m_NavUrl;//导航的链接
        protected void Page_Load(object sender, EventArgs e)
        {
            string funcNo = PageValidate.GetTrim(Request["FuncNo"]);
            string objID = PageValidate.GetTrim(Request["oID"]);
            string objName = PageValidate.GetTrim(Request["oNa"]);
            m_PageNo = PageValidate.GetTrim(Request["pageNo"]);
            // A missing or non-numeric page number falls back to "1".
            if (string.IsNullOrEmpty(m_PageNo))
                m_PageNo = "1";
            if (!PageValidate.IsNumber(m_PageNo))
                m_PageNo = "1";
            // An empty FuncNo writes nothing. Any exception from a handler, including SqlNum's
            // ArgumentException, is written out as its message text.
            if (!string.IsNullOrEmpty(funcNo))
            {
                try
                {
                    SetExecMethods(funcNo, objID, objName);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                }
            }
        }
        //执行方法
        private void SetExecMethods(string funcNo, string objID, string objName)
        {
            string tmpResult = string.Empty;
            // Codes 1.2.8 and 1.3.2 both call DelShopCart. Code 1.3.7 only returns an encrypted
            // product-list URL. Any unknown code gets the fixed failure text.
            switch (funcNo)
            {
                case "0.0.1":
                    Response.Write(GetProList(objID));
                    break;
                case "1.1.1"://检查帐号
                    Response.Write(CheckUserAcc(objID));
                    break;
                case "1.1.9":
                    Response.Write(DropDownListState(objID));
                    break;
                case "1.2.1":
                    Response.Write(DropDownListCity(objID));
                    break;
                case "1.2.2":
                    Response.Write(DropDownListCityState(objID));
                    break;
                case "1.2.6":
                    Response.Write(AddShoppingCart(objID));
                    break;
                case "1.2.7":
                    Response.Write(GetPageTopShopCartInfo());
                    break;
                case "1.2.8":
                    Response.Write(DelShopCart(objID));
                    break;
                case "1.2.9":
                    Response.Write(ReduceShopCart(objID));
                    break;
                case "1.3.1":
                    Response.Write(PlusShopCart(objID));
                    break;
                case "1.3.2":
                    Response.Write(DelShopCart(objID));
                    break;
                case "1.3.3"://购物车商品折扣计算
                    Response.Write(Web.Shop.Data.ShoppingCart.SetActPrice());
                    break;
                case "1.3.5":
                    Response.Write(SetEndOrderPrice(objID));
                    break;
                case "1.3.6":
                    Response.Write(AllPageAddOrder(objID));
                    break;
                case "1.3.7":
                    Response.Write("/Productlist.aspx?t=" + DESEncrypt.Encrypt(objID));
                    break;
                case "1.3.8":
                    Response.Write(DirectBuy(objID));
                    break;
                case "1.4.0":
                    Response.Write(PlusShopCartCount(objID));
                    break;
                case "1.5.2":
                    Response.Write(SaleRecord(objID));
                    break;
                case "1.5.3"://检查推荐人
                    Response.Write(CheckSpreader(objID));
                    break;
                default:
                    Response.Write("调用失败：无此接口！");
                    break;
            }
        }
        
        //商品列表(商品类型)
        private string GetProList(string objID)
        {
            StringBuilder sbResult = new StringBuilder();
            DataTable dtbl = new DataTable();
            // Lists only recommended categories whose fatherid equals objID. If objID is not
            // numeric, int.Parse throws and Page_Load's catch writes the message.
            string strSql = string.Format("select ID,fatherid,[name],parentpath from ProductClass where isrecommend=1 and fatherid={0}", int.Parse(objID));
            dtbl = DbHelperSQL.Query(strSql).Tables[0];
            int count = dtbl.Rows.Count;
            sbResult.Append("<ul>");
            for (int i = 0; i < count; i++)
            {
                // Each top-level item links by scid and holds its own recommended children from
                // GetProList1. This gives a menu exactly two levels deep.
                m_NavUrl = "/Productlist.aspx?scid=" + dtbl.Rows[i]["ID"];
                sbResult.Append("<li><b><a href=\"" + m_NavUrl + "\" target=\"_blank\">" + dtbl.Rows[i]["name"] + "</a></b>");
                sbResult.Append(GetProList1(dtbl.Rows[i]["ID"].ToString()));
                sbResult.Append("</li>");
            }
            sbResult.Append("</ul>");
            dtbl.Dispose();
            return sbResult.ToString();
        }
        private string GetProList1(string objID)
        {
            StringBuilder sbResult = new StringBuilder();
            DataTable dtbl = new DataTable();
            string strSql = string.Format("select ID,fatherid,[name],parentpath from ProductClass where isrecommend=1 and fatherid={0}", int.Parse(objID));
            dtbl = DbHelperSQL.Query(strSql).Tables[0];
            int count = dtbl.Rows.Count;
            sbResult.Append("<div>");
            for (int i = 0; i < count; i++)
            {
                // Child links use tcid. Every child link, the last one included, is followed by a
                // separator.
                m_NavUrl = "/Productlist.aspx?tcid=" + dtbl.Rows[i]["ID"];
                sbResult.Append("<a href=\"" + m_NavUrl + "\" target=\"_blank\">" + dtbl.Rows[i]["name"] + "</a>&nbsp;|&nbsp;");
            }
            sbResult.Append("</div>");
            dtbl.Dispose();
            return sbResult.ToString();
        }
        /// <summary>
        /// Returns an empty string for any cid.
        /// </summary>
        private string GetBrankID(string cid)
        {
            return "";

        }
        //添加订单时-结算总额
        private string SetEndOrderPrice(string objID)
        {
            StringBuilder sbResult = new StringBuilder();
            //orderType + "r" + allPrice，总价取自本购物车的商品行，不取自请求
            string[] orders = objID.Split('r');
            decimal ssResult = 0;
            decimal zkResult = 0;//折扣
            // objID must split on 'r' into exactly two non-empty parts, for example "2r100". Any
            // other shape returns an empty string and leaves Session["allTotal"] as it was.
            if (orders.Length == 2 && !string.IsNullOrEmpty(orders[0]) && !string.IsNullOrEmpty(orders[1]))
            {
                string allPrice = GetShopCartTotal(Utils.GetShopCartCode()).ToString();
                // Order type "1" pays the full cart total with no discount.
                if (orders[0] == "1")
                {
                    sbResult.Append("<div>商品总价：<strong>" + allPrice + "</strong> 元<br />");
                    sbResult.Append("实\u00A0付\u00A0款：<em>" + allPrice + "</em> 元</div>");
                    Session["allTotal"] = allPrice;
                }
                else
                {
                    // Every other type pays 96 percent. A cart total of 250.00 gives 240.0000 to
                    // pay and 10.0000 off, which become 240.00 and 10.00 after rounding.
                    ssResult = (decimal.Parse(allPrice) * decimal.Parse("0.96"));
                    zkResult = (decimal.Parse(allPrice) - decimal.Parse(allPrice) * decimal.Parse("0.96"));
                    //部分数据取舍位 
                    zkResult = decimal.Round(zkResult, 2);
                    // decimal.Round without a mode rounds half to even, so 0.125 becomes 0.12, not
                    // 0.13.
                    ssResult = decimal.Round(ssResult, 2);
                    sbResult.Append("<div>商品总价：<strong>" + allPrice + "</strong> 元<br />");
                    sbResult.Append("先款优惠：<strong>" + zkResult + "</strong> 元<br />");
                    sbResult.Append("实\u00A0付\u00A0款：<em>" + ssResult + "</em> 元</div>");
                    // Stores a decimal here but a string in the type-1 branch. AllPageAddOrder
                    // reads both forms through Convert.ToString.
                    Session["allTotal"] = ssResult;
                }
            }
            return sbResult.ToString();
        }
        //检查会员账户
        private string CheckUserAcc(string objID)
        {
            bool isRegister = false;
            string result = string.Empty;
            objID = PageValidate.GetTrim(objID);
            // Returns "0" if the trimmed account is already registered, "1" if it is not, and "2"
            // if it is blank.
            if (!string.IsNullOrEmpty(objID))
            {
                isRegister = User_BaseInfo.User_BaseInfo_CheckUserAcc(objID);
                if (isRegister)//如果已注册
                {
                    result = "0";
                }
                else
                {
                    result = "1";
                }
            }
            else
            {
                result = "2";
            }
            return result;

        }
        //检查推荐人
        private string CheckSpreader(string objID)
        {
            bool isRegister = false;
            string result = string.Empty;
            objID = PageValidate.GetTrim(objID);
            // One fixed literal returns "1" before any database lookup. That is the same code the
            // not-found branch returns.
            if (objID == "solvovia")
            {
                return "1";
            }
            // Otherwise returns "0" if the lookup finds the referrer, "1" if it does not, and "2"
            // for blank input.
            if (!string.IsNullOrEmpty(objID))
            {
                isRegister = User_BaseInfo.User_BaseInfo_CheckSpreader(objID);
                if (isRegister)//如果已注册
                {
                    result = "0";
                }
                else
                {
                    result = "1";
                }
            }
            else
            {
                result = "2";
            }
            return result;
        }
        //市查询方法
        private string DropDownListState(string objID)
        {
            // This and the next two methods hand objID to the DropDownList helper, which builds
            // the whole region HTML.
            return DropDownList.DropDownListState(objID);
        }
        //下拉县区查询方法
        private string DropDownListCity(string objID)
        {
            return DropDownList.DropDownListCity(objID);
        }
        //市、县区查询方法
        private string DropDownListCityState(string objID)
        {
            return DropDownList.DropDownListCityState(objID);
        }
        //获取页面中上边的购物车的导购列表
        private string GetPageTopShopCartInfo()
        {
            StringBuilder sbResult = new StringBuilder();
            sbResult.Append("<ul class=\"shoplist\">");
            DataTable dt = new DataTable();
            string objShopCartNo = Utils.GetShopCartCode();
            string proImg = string.Empty;//商品的索略图
            string proName = string.Empty;//商品的名称
            // An empty cart code skips both queries. The footer still reports 0 items, read from
            // the empty table.
            if (!string.IsNullOrEmpty(objShopCartNo))
            {
                string strSql = string.Format("select * from SYS_ShoppingCart where SC_Number='{0}'", SqlStr(objShopCartNo));
                dt = DbHelperSQL.Query(strSql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    DataTable dtxx = new DataTable();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Looks up each cart row's product on its own. If the product row is
                        // missing, the name is empty but the cart line is still shown and counted.
                        dtxx = DbHelperSQL.Query("select ID,[Name] from Products where ID=" + dt.Rows[i]["SC_ProID"] + "").Tables[0];
                        // proImg is never set from data, so every line shows the placeholder
                        // image.
                        if (string.IsNullOrEmpty(proImg))
                            proImg = "/images/pNull.jpg";
                        proName = dtxx.Rows.Count > 0 ? dtxx.Rows[0]["Name"].ToString() : "";
                        proName = PageValidate.CutString(proName, 16);
                        sbResult.Append("<li>");
                        sbResult.Append("<a href=\"/product/" + dt.Rows[i]["SC_ProID"] + "." + m_FileExt + "\" target=\"_blank\" class=\"pic\">");
                        sbResult.Append("<img src=\"" + proImg + "\" width=\"36\" height=\"36\">");
                        sbResult.Append("</a><div class=\"info\"><a href=\"/product/" + dt.Rows[i]["SC_ProID"] + "." + m_FileExt + "\" target=\"_blank\">" + proName + "</a></div>");
                        sbResult.Append("<div class=\"Pinfo\"><span class=\"price\">￥" + dt.Rows[i]["SC_ProPrice"] + " * " + dt.Rows[i]["SC_Count"] + "</span>");
                        sbResult.Append("<a style=\"cursor:pointer\" onclick=\"DeleteCart(" + dt.Rows[i]["SC_ID"] + ")\" class=\"del\"><span id=\"delShop\">删除</span></a></div>");
                        sbResult.Append("</li>");
                    }
                    dtxx.Dispose();
                }
                else
                {
                    sbResult.Append("<li>购物车没有商品</li>");
                }
            }
            else
            {
                sbResult.Append("<li>购物车没有商品</li>");
            }
            sbResult.Append("<div class=\"full\">");
            // The count is the number of cart rows, not the total quantity. Rows with quantities 3
            // and 1 show 2. The hidden txtShopCount field carries the same number.
            sbResult.Append("<span class=\"null\">购物车中共有 <i>" + dt.Rows.Count + "</i> 种商品</span>");
            sbResult.Append("<a href=\"/shoppingCart.aspx\" target=\"_blank\" class=\"gocart\">");
            sbResult.Append("<img src=\"/images/topbg12.gif\" width=\"72\" height=\"20\"></a>");
            sbResult.Append("</div>");
            sbResult.Append("</ul><input type=\"hidden\" value=\"" + dt.Rows.Count + "\" id=\"txtShopCount\" name=\"txtShopCount\" />");
            dt.Dispose();
            return sbResult.ToString();
        }
        //删除购物车
        private string DelShopCart(string objID)
        {
            // Returns the affected-row count as text. This is 0 if the SC_ID belongs to a
            // different cart code. SqlNum throws on a non-numeric ID before any SQL runs.
            return DbHelperSQL.ExecuteSql("delete from  SYS_ShoppingCart where SC_ID=" + SqlNum(objID) + " and SC_Number=@SC_Number", new SqlParameter("@SC_Number", Utils.GetShopCartCode())).ToString();
        }
        //递减购物车里的商品数量
        private string ReduceShopCart(string objID)
        {
            // Reads the current quantity by SC_ID alone. A quantity of 1 stays at 1, so decreasing
            // never removes a line. Any other value drops by one, so 3 becomes 2.
            string SC_Count = DbHelperSQL.GetSingle("select SC_Count from SYS_ShoppingCart where SC_ID=" + SqlNum(objID) + " ").ToString();
            if (SC_Count == "1")
            {
                m_SqlParams = "update SYS_ShoppingCart set SC_Count=1 where SC_ID=" + SqlNum(objID);
            }
            else
            {
                m_SqlParams = "update SYS_ShoppingCart set SC_Count=SC_Count-1 where SC_ID=" + SqlNum(objID);
            }
            // Adds the cart-code condition to whichever update was chosen. Then returns the
            // recalculated cart HTML from ShoppingCart.SetActPrice.
            DbHelperSQL.ExecuteSql(m_SqlParams + " and SC_Number=@SC_Number", new SqlParameter("@SC_Number", Utils.GetShopCartCode()));
            return Web.Shop.Data.ShoppingCart.SetActPrice();
        }
        //增加购物车里的商品数量
        private string PlusShopCart(string objID)
        {
            // Adds one to the line only if SC_ID and the cart code both match, then returns the
            // repriced cart HTML.
            DbHelperSQL.ExecuteSql("update SYS_ShoppingCart set SC_Count=SC_Count+1 where SC_ID=" + SqlNum(objID) + " and SC_Number=@SC_Number", new SqlParameter("@SC_Number", Utils.GetShopCartCode()));
            return Web.Shop.Data.ShoppingCart.SetActPrice();
        }
        //直接设置购物车里的商品数量
        private string PlusShopCartCount(string objID)
        {
            string[] objIDs = objID.Split('r');
            if (objIDs.Length == 2 && PageValidate.IsNumber(objIDs[0]) && int.Parse(objIDs[0]) > 0)
            {
                DbHelperSQL.ExecuteSql("update SYS_ShoppingCart set SC_Count=" + SqlNum(objIDs[0]) + " where SC_ID=" + SqlNum(objIDs[1]) + " and SC_Number=@SC_Number", new SqlParameter("@SC_Number", Utils.GetShopCartCode()));
            }
            return Web.Shop.Data.ShoppingCart.SetActPrice();
        }
        //添加到购物车
        private string AddShoppingCart(string objID)
        {
            string result = string.Empty;
            // objID is productID,price,quantity,param. The price slot must be non-empty, but on
            // insert it is replaced by the product's ShopPrice.
            string[] param = objID.Split(',');
            string objShopCartNo = Utils.GetShopCartCode();
            m_UserID = Utils.GetUserIdentity();
            // Adding needs a logged-in identity. The message text itself becomes the response
            // body.
            if (string.IsNullOrEmpty(m_UserID))
            {
                return result = "您还未登录，请先登录";
            }
            // The quantity must parse as a positive int. Any other shape returns the refresh
            // message and changes nothing.
            if (param.Length == 4 && !string.IsNullOrEmpty(param[0]) && !string.IsNullOrEmpty(param[1]) && PageValidate.IsNumber(param[2]) && int.Parse(param[2]) > 0)
            {
                // The existence check matches product, user and cart code. The update in the else
                // branch matches only product and cart code.
                string count = DbHelperSQL.GetSingle("select count(1) as counts from SYS_ShoppingCart where SC_ProID=" + SqlNum(param[0]) + " and UserID=" + SqlNum(m_UserID) + " and SC_Number='" + SqlStr(objShopCartNo) + "'").ToString();
                if (count == "0")
                {
                    // The new SC_ID is one more than the value GetMaxID returns for that column.
                    int maxid = DbHelperSQL.GetMaxID("SC_ID", "SYS_ShoppingCart");
                    param[1] = DbHelperSQL.GetSingle("select ShopPrice from Products where ID=@ID", new SqlParameter("@ID", int.Parse(param[0]))).ToString();//单价取自商品，不取自请求
                    if (!string.IsNullOrEmpty(m_UserID))
                    {
                        m_SqlParams = "insert into SYS_ShoppingCart(SC_ID,SC_Number, SC_ProPrice,";
                        m_SqlParams += "SC_Count, SC_ProID,SC_ProParam, UserID) values(" + (maxid + 1) + ",'" + SqlStr(objShopCartNo) + "'," + SqlNum(param[1]) + ",";
                        m_SqlParams += SqlNum(param[2]) + "," + SqlNum(param[0]) + ",'" + SqlStr(param[3]) + "'," + SqlNum(m_UserID) + ")";
                    }
                    else
                    {
                        return result = "您还未登录，请先登录";
                    }
                    DbHelperSQL.ExecuteSql(m_SqlParams);
                    result = "添加成功,<a style=\"color:#FF0000;font-size:16px;\" href=\"/default.aspx\"><b>继续购物</b></a>&nbsp;或者&nbsp;<a style=\"color:#FF0000;font-size:16px;\" href=\"/shoppingCart.aspx\"><b>点击此处去结算</b></a>";
                }
                else
                {
                    // An existing line gets the requested quantity added, so 2 already in the cart
                    // plus 3 gives 5. The stored price stays as it was.
                    m_SqlParams = "update SYS_ShoppingCart set SC_Count=SC_Count+" + SqlNum(param[2]) + " where SC_ProID=" + SqlNum(param[0]) + " and SC_Number='" + SqlStr(objShopCartNo) + "'";
                    DbHelperSQL.ExecuteSql(m_SqlParams);
                    result = "添加成功,<a style=\"color:#FF0000;font-size:16px;\" href=\"/default.aspx\"><b>继续购物</b></a>&nbsp;或者&nbsp;<a style=\"color:#FF0000;font-size:16px;\" href=\"/shoppingCart.aspx\"><b>点击此处去结算</b></a>";
                }
            }
            else
            {
                result = "请刷新页面重新操作";
            }
            return result;
        }
        //添加订单
        private string AllPageAddOrder(string objID)
        {
            m_UserID = Utils.GetUserIdentity();
            string ShopCartNo = Utils.GetShopCartCode();
            string Result = string.Empty;
            try
            {
                // objID must hold at least nine '-'-separated fields, read in the order below.
                // Fewer fields make the indexing throw, and the catch turns that into the general
                // failure message.
                string[] tmpStr = objID.Split('-');
                string uDZMsg = string.Empty;
                List<string> m_listSql = new List<string>();
                StringBuilder m_sbSql = new StringBuilder();
                string butType = string.Empty;
                string UserName = tmpStr[0];
                string userTel = tmpStr[1];
                string userMobile = tmpStr[2];
                string usersheng = tmpStr[3];
                string userAddress = tmpStr[4];
                string zfType = tmpStr[5];
                string invContext = tmpStr[6];
                string note = tmpStr[7];
                string orderTypeNum = tmpStr[8];
                butType = orderTypeNum;
                if (!string.IsNullOrEmpty(m_UserID))
                {
                    // The success URL is built before the cart is read. The encrypted order number
                    // is added only after a successful transaction, so without it the URL has no
                    // otderID.
                    Result = "/orderShowEndPage.aspx?butType=" + DESEncrypt.Encrypt(butType).ToLower() + "&usertype=" + DESEncrypt.Encrypt("1").ToLower();
                }
                else
                {
                    return Result = "您还未登录";
                }
                DataTable dt = new DataTable();
                dt = DbHelperSQL.Query("select SC_ID, SC_Number, SC_ProPrice, SC_Count, SC_ProID,SC_ProParam ,UserID from SYS_ShoppingCart where SC_Number='" + SqlStr(ShopCartNo) + "'").Tables[0];
                int count = dt.Rows.Count;
                if (count > 0)
                {
                    decimal shopCarTotal = 0;
                    string orderNo = Utils.GetOrderNumber();
                    for (int i = 0; i < count; i++)
                    {
                        // The order total is recomputed from the cart rows as price times count.
                        // Lines of 2 × 12.50 and 1 × 5.00 give 30.00, and each detail row stores
                        // its own line total.
                        shopCarTotal += decimal.Parse(dt.Rows[i]["SC_ProPrice"].ToString()) * decimal.Parse(dt.Rows[i]["SC_Count"].ToString());
                        m_sbSql.Append("insert into SYS_OrderDetails(O_ID,OD_CommID,OD_UserID,");
                        m_sbSql.Append("OD_Price,OD_Count,OD_Total,OD_Param,OD_Opratedatetime) values('" + orderNo + "',");
                        m_sbSql.Append(dt.Rows[i]["SC_ProID"] + "," + SqlNum(m_UserID) + ",");
                        m_sbSql.Append(dt.Rows[i]["SC_ProPrice"] + "," + dt.Rows[i]["SC_Count"] + ",");
                        m_sbSql.Append((decimal.Parse(dt.Rows[i]["SC_ProPrice"].ToString()) * decimal.Parse(dt.Rows[i]["SC_Count"].ToString())) + ",");
                        m_sbSql.Append("'" + SqlStr(dt.Rows[i]["SC_ProParam"].ToString()) + "'," + "'" + DateTime.Now + "')");
                        m_listSql.Add(m_sbSql.ToString());
                        // Clearing the builder after each row keeps every detail insert as its own
                        // entry in the list.
                        m_sbSql.Length = 0;
                    }
                    m_sbSql.Length = 0;
                    m_sbSql.Append("insert into SYS_Order(O_AreaCode,");
                    m_sbSql.Append("O_ID,O_UserName, O_UserTel, O_UserMobile, O_UserAddress,");
                    m_sbSql.Append("O_Total, O_UpdateTotal, O_Status, O_Opratedatetime, O_BuyType, O_UserID, O_Note) ");
                    m_sbSql.Append(" values('" + SqlStr(usersheng) + "','" + orderNo + "','" + SqlStr(UserName) + "','" + SqlStr(userTel) + "',");
                    // O_Total is the raw cart sum. O_UpdateTotal comes from Session["allTotal"],
                    // which may be discounted. If that session value is missing, Convert.ToString
                    // gives an empty string, SqlNum throws, and the catch reports failure.
                    m_sbSql.Append("'" + SqlStr(userMobile) + "','" + SqlStr(userAddress) + "'," + shopCarTotal + "," + SqlNum(Convert.ToString(Session["allTotal"])) + ",0,");
                    m_sbSql.Append("'" + DateTime.Now + "'," + SqlNum(orderTypeNum) + "," + SqlNum(m_UserID) + ",'" + SqlStr(note) + "')");
                    m_listSql.Add(m_sbSql.ToString());
                    // The cart delete comes last in the list, after the detail and header inserts,
                    // and all of them go to ExecuteSqlTran in one call.
                    m_listSql.Add("delete from SYS_ShoppingCart where SC_Number='" + SqlStr(ShopCartNo) + "'");
                    if (DbHelperSQL.ExecuteSqlTran(m_listSql) > 0)
                    {
                        Result += "&otderID=" + DESEncrypt.Encrypt(orderNo).ToLower();//添加成功,转到添加的订单详情页面
                    }
                    dt.Dispose();
                }
                else
                {
                    // An empty cart replaces the success URL with this message.
                    Result = "购物车没有数据，无法添加";
                }
            }
            catch
            {
                // Any exception, such as a short objID, a SqlNum rejection or a parse error, ends
                // here. The exception itself is not kept.
                Result = "订单添加失败，请联系客户人员";
            }
            return Result;
        }
        //直接添加订单
        private string DirectBuy(string objID)
        {
            string result = string.Empty;
            string[] param = objID.Split(',');
            string objShopCartNo = Utils.GetShopCartCode();
            m_UserID = Utils.GetUserIdentity();
            // The | operator evaluates both comparisons, and a null or an empty identity gets the
            // login link.
            if (m_UserID == "" | m_UserID == null)
            {
                return result = "<a style=\"color:#FF0000;font-size:16px;\" href=\"/default.aspx\"><b>你还未登录，请先登录</b></a>";
            }
            //判断前台传来的参数不为空才执行
            if (param.Length == 4 && !string.IsNullOrEmpty(param[0]) && !string.IsNullOrEmpty(param[1]) && PageValidate.IsNumber(param[2]) && int.Parse(param[2]) > 0)
            {
                // Unlike AddShoppingCart, this check ignores UserID and matches only product and
                // cart code.
                string count = DbHelperSQL.GetSingle("select count(1) as counts from SYS_ShoppingCart where SC_ProID=" + SqlNum(param[0]) + " and SC_Number='" + SqlStr(objShopCartNo) + "'").ToString();
                if (count == "0")
                {
                    int maxid = DbHelperSQL.GetMaxID("SC_ID", "SYS_ShoppingCart");
                    param[1] = DbHelperSQL.GetSingle("select ShopPrice from Products where ID=@ID", new SqlParameter("@ID", int.Parse(param[0]))).ToString();//单价取自商品，不取自请求
                    if (!string.IsNullOrEmpty(m_UserID))
                    {
                        m_SqlParams = "insert into SYS_ShoppingCart(SC_ID,SC_Number, SC_ProPrice,";
                        m_SqlParams += "SC_Count, SC_ProID,SC_ProParam, UserID) values(" + (maxid + 1) + ",'" + SqlStr(objShopCartNo) + "'," + SqlNum(param[1]) + ",";
                        m_SqlParams += SqlNum(param[2]) + "," + SqlNum(param[0]) + ",'" + SqlStr(param[3]) + "'," + SqlNum(m_UserID) + ")";
                    }
                    else
                    {
                        return result = "您还未登录，请先登录";
                    }
                    // Any insert failure is reported as the product already being in the cart.
                    try
                    {
                        DbHelperSQL.ExecuteSql(m_SqlParams);
                    }
                    catch
                    {
                        return result = "你的购物车中已经添加了这个商品，请直接进入购物车购买";
                    }
                }
                else
                {
                    m_SqlParams = "update SYS_ShoppingCart set SC_Count=SC_Count+" + SqlNum(param[2]) + " where SC_ProID=" + SqlNum(param[0]) + " and SC_Number='" + SqlStr(objShopCartNo) + "'";
                    DbHelperSQL.ExecuteSql(m_SqlParams);
                }
                decimal allTotal = 0;
                m_UserID = Utils.GetUserIdentity();
                // The payable total covers the whole cart, not just this product. It is stored in
                // session for AllPageAddOrder and also encrypted into the orderAdd.aspx URL.
                allTotal = GetShopCartTotal(objShopCartNo);
                Session["allTotal"] = allTotal;
                result = "/orderAdd.aspx?total=" + DESEncrypt.Encrypt(Session["allTotal"].ToString()).ToLower();
            }
            else
            {
                result = "购买失败，请刷新页面后在试";
            }
            return result;
        }
        /// <summary>
        /// Adds price times count over all rows with this cart code. An unknown or empty code gives
        /// 0.
        /// </summary>
        private static decimal GetShopCartTotal(string cartCode)
        {
            DataTable dt = new DataTable();
            decimal total = 0;
            dt = DbHelperSQL.Query("select SC_ProPrice,SC_Count,SC_ProID,UserID,SC_ID from SYS_ShoppingCart where SC_Number='" + SqlStr(cartCode) + "'").Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                total += decimal.Parse(dt.Rows[i]["SC_ProPrice"].ToString()) * decimal.Parse(dt.Rows[i]["SC_Count"].ToString());
            }
            dt.Dispose();
            return total;
        }
        //每日销售记录
        private string SaleRecord(string objID)
        {
            if (string.IsNullOrEmpty(Utils.GetUserIdentity()))
            {
                return "您还未登录，请先登录";
            }
            StringBuilder sbResult = new StringBuilder();
            sbResult.Append("<table  cellpadding=\"0\" cellspacing=\"0\" width=\"100%\" border=\"0\">");
            sbResult.Append("<tbody><tr><th width=\"184\">销售日期</th><th>当天营业额</th></tr>");
            // Selects orders with O_Status 4 whose Dw datediff from now is at most objID, with no
            // user condition. The text also holds GROUP BY and ORDER BY on the day, built with
            // style 111 (yyyy/mm/dd).
            string wherestr = "O_Status=4 and datediff(Dw,O_Opratedatetime,getdate())<=" + int.Parse(objID) + " group by CONVERT(varchar(12) , O_Opratedatetime, 111) order by CONVERT(varchar(12) , O_Opratedatetime, 111 ) desc";
            DataTable dt = Web.Shop.Data.Order.GetListSale(wherestr).Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each result row is read by the column names date and totalMoney.
                    sbResult.Append("<tr><td>" + DateTime.Parse(dt.Rows[i]["date"].ToString()).ToString("yyyy/MM/dd") + "</td>");
                    sbResult.Append("<td>" + dt.Rows[i]["totalMoney"].ToString() + "</td></tr>");
                }
            }
            else
            {
                sbResult.Append("<tr><td colspan='2'>暂无此类记录</td></tr>");
            }
            sbResult.Append("</tbody></table>");
            return sbResult.ToString();
        }
        //数值参数校验，防止SQL注入
        private static string SqlNum(string value)
        {
            decimal num;
            // Accepts an optional leading sign and a decimal point in the invariant culture, such
            // as "-3.5". Rejects whitespace, thousands separators, exponents and empty text. On
            // success it returns the original text, not the parsed number.
            if (!decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out num))
                throw new ArgumentException("参数格式错误");
            return value;
        }
        //字符参数转义，防止SQL注入
        private static string SqlStr(string value)
        {
            // Doubles every single quote so the value stays inside a quoted SQL literal. Null
            // becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
