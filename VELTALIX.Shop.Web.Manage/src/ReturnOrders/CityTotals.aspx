<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ReturnOrders.CityTotals" %>
<%@ Register Assembly="DeathWebControls" Namespace="DeathWebControls" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>销售提成</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            日期：<cc1:Calendar ID="calstartDate" runat="server" />
            至 <cc1:Calendar ID="calstopDate" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <a href="ProvinceTotal.aspx">返回</a>
            <asp:Button ID="btnDelete" runat="server" Text="删除所选" OnClick="btnDeleteSelecteds_Click" />
        </div>
        <table class="list">
            <tr>
                <th>选择</th>
                <th>编号</th>
                <th>省份</th>
                <th>城市</th>
                <th>代理商</th>
                <th>销售额</th>
                <th>提成</th>
                <th>日期</th>
                <th>操作</th>
            </tr>
            <asp:Repeater ID="rptSpreads" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>' /></td>
                        <td><%# GetProvinceName(Convert.ToInt32(Eval("CityCode"))) %></td>
                        <td><%# GetCityName(Convert.ToInt32(Eval("CityCode"))) %></td>
                        <td><%# GetCityAgent(Convert.ToInt32(Eval("CityCode"))) %></td>
                        <td><%# Eval("SaleMoney") %></td>
                        <td><%# Eval("Commission") %></td>
                        <td><%# Eval("sDate", "{0:yyyy-MM-dd}") %></td>
                        <td><a href="DistrictTotals.aspx?cc=<%# Eval("CityCode") %>">各区县</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
