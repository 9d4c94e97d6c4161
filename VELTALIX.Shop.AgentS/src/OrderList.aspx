<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.OrderList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>订单列表</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        table.list { border-collapse: collapse; width: 100%; }
        table.list th { background: #e8f0fb; }
        table.list td, table.list th { border: 1px solid #c5d7ef; padding: 4px; text-align: center; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <table class="list">
            <tr>
                <th>订单号</th>
                <th>收货人</th>
                <th>手机</th>
                <th>地址</th>
                <th>订单金额</th>
                <th>支付方式</th>
                <th>状态</th>
                <th>下单时间</th>
                <th>操作</th>
            </tr>
            <asp:Repeater ID="rptOrders" runat="server" OnItemCommand="rptOrders_ItemCommand">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("O_ID") %></td>
                        <td><%# Eval("O_UserName") %></td>
                        <td><%# Eval("O_UserMobile") %></td>
                        <td><%# Eval("O_UserAddress") %></td>
                        <td><%# Eval("O_Total") %></td>
                        <td><%# Convert.ToString(Eval("O_BuyType")) == "1" ? "支付宝" : (Convert.ToString(Eval("O_BuyType")) == "2" ? "快钱" : "") %></td>
                        <td><%# GetOrderStatus(Convert.ToString(Eval("O_Status"))) %></td>
                        <td><%# Eval("O_Opratedatetime", "{0:yyyy-MM-dd HH:mm}") %></td>
                        <td>
                            <asp:LinkButton ID="lnkShowOrder" runat="server" CommandName="ShowOrder" CommandArgument='<%# Eval("O_ID") %>'>查看明细</asp:LinkButton>
                            <%# Convert.ToString(Eval("O_Status")) == "0" ? "<a href=\"salesentry.aspx?id=" + Eval("O_CommID") + "\">付款</a>" : "" %>
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />

        <asp:Panel ID="Panel1" runat="server" Visible="false">
            <br />
            <table class="list">
                <tr>
                    <th>订单号</th>
                    <th>商品名称</th>
                    <th>单价</th>
                    <th>数量</th>
                    <th>小计</th>
                    <th>录入时间</th>
                </tr>
                <asp:Repeater ID="rptOrderDetails" runat="server" OnItemCommand="rptOrderDetails_ItemCommand">
                    <ItemTemplate>
                        <tr>
                            <td><%# Eval("O_ID") %></td>
                            <td><%# Eval("OD_ProductName") %></td>
                            <td><%# Eval("OD_Price") %></td>
                            <td><%# Eval("OD_Count") %></td>
                            <td><%# Eval("OD_Total") %></td>
                            <td><%# Eval("OD_Opratedatetime", "{0:yyyy-MM-dd HH:mm}") %></td>
                        </tr>
                    </ItemTemplate>
                </asp:Repeater>
            </table>
        </asp:Panel>
    </form>
</body>
</html>
