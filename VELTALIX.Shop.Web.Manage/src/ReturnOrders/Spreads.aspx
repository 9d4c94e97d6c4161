<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ReturnOrders.Spreads" %>
<%@ Register Assembly="DeathWebControls" Namespace="DeathWebControls" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>推广返利</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            日期：<cc1:Calendar ID="calstartDate" runat="server" />
            至 <cc1:Calendar ID="calstopDate" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="删除所选" OnClick="btnDeleteSelecteds_Click" />
        </div>
        <table class="list">
            <tr>
                <th>选择</th>
                <th>编号</th>
                <th>推广人</th>
                <th>推广人类型</th>
                <th>受益人</th>
                <th>受益人类型</th>
                <th>消费金额</th>
                <th>返利金额</th>
                <th>日期</th>
            </tr>
            <asp:Repeater ID="rptSpreads" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>' /></td>
                        <td><%# SendUser(Convert.ToString(Eval("sSendID")), Convert.ToInt32(Eval("sType"))) %></td>
                        <td><%# SendUserType(Convert.ToInt32(Eval("sType"))) %></td>
                        <td><%# ReciveUser(Convert.ToString(Eval("sReciveID")), Convert.ToInt32(Eval("sType"))) %></td>
                        <td><%# ReciveUserType(Convert.ToInt32(Eval("sType"))) %></td>
                        <td><%# Eval("sMoney") %></td>
                        <td><%# Eval("sRebates") %></td>
                        <td><%# Eval("sDate", "{0:yyyy-MM-dd HH:mm}") %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
