<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ReturnBonusOrders.DailyDividendsByDay" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>每日返利明细</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            <asp:Label ID="Label1" runat="server" /> 的返利会员
            <asp:TextBox ID="txtKey" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <a href="List.aspx">返回</a>
        </div>
        <table class="list">
            <tr>
                <th>编号</th>
                <th>会员</th>
                <th>返利金额</th>
                <th>时间</th>
            </tr>
            <asp:Repeater ID="rptDayBouns" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("ID") %></td>
                        <td><%# GetAccount(Convert.ToString(Eval("UserID"))) %></td>
                        <td><%# Eval("RebatesByDay") %></td>
                        <td><%# Eval("UpdateTime", "{0:yyyy-MM-dd}") %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
