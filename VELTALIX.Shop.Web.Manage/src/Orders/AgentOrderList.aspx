<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Orders.AgentOrderList" %>
<%@ Register Assembly="DeathWebControls" Namespace="DeathWebControls" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>代理商订单</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            订单号：<asp:TextBox ID="txOrder" runat="server" />
            下单日期：<cc1:Calendar ID="calStart" runat="server" />
            至 <cc1:Calendar ID="calStop" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
        </div>
        <table class="list">
            <tr>
                <th>订单号</th>
                <th>代理商</th>
                <th>会员</th>
                <th>商品</th>
                <th>收货人</th>
                <th>订单金额</th>
                <th>状态</th>
                <th>下单时间</th>
                <th>操作</th>
            </tr>
            <asp:Repeater ID="rptOrders" runat="server" OnItemCommand="rptOrders_ItemCommand">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("O_ID") %></td>
                        <td><%# GetMcName(Convert.ToString(Eval("CommFlag"))) %></td>
                        <td><%# GetAccountName(Convert.ToString(Eval("O_UserID"))) %></td>
                        <td><%# GetProductName(Convert.ToString(Eval("O_ID"))) %></td>
                        <td><%# Eval("O_UserName") %></td>
                        <td><%# Eval("O_Total") %></td>
                        <td><%# GetOrderStatus(Convert.ToString(Eval("O_Status"))) %></td>
                        <td><%# Eval("O_Opratedatetime", "{0:yyyy-MM-dd HH:mm}") %></td>
                        <td>
                            <asp:LinkButton ID="lnkShowOrder" runat="server" CommandName="ShowOrder" CommandArgument='<%# Eval("O_ID") %>'>查看明细</asp:LinkButton>
                            <a href="AgentOrderOp.aspx?oid=<%# Eval("O_CommID") %>">结算</a>
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
        <asp:Panel ID="Panel1" runat="server" Visible="false">
            <table class="list">
                <tr>
                    <th>订单号</th>
                    <th>商品名称</th>
                    <th>单价</th>
                    <th>数量</th>
                    <th>小计</th>
                </tr>
                <asp:Repeater ID="rptOrderDetails" runat="server">
                    <ItemTemplate>
                        <tr>
                            <td><%# Eval("O_ID") %></td>
                            <td><%# Eval("OD_ProductName") %></td>
                            <td><%# Eval("OD_Price") %></td>
                            <td><%# Eval("OD_Count") %></td>
                            <td><%# Eval("OD_Total") %></td>
                        </tr>
                    </ItemTemplate>
                </asp:Repeater>
            </table>
        </asp:Panel>
    </form>
</body>
</html>
