<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ReturnBonusOrders.ReturnBonus" %>
<%@ Register Assembly="DeathWebControls" Namespace="DeathWebControls" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>每日返利</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        // 结算一天的分红：AjaxDaily.aspx 答 1 成功，0 失败，-1 已结算过，2 出错
        function settle(id, date) {
            var x = new XMLHttpRequest();
            x.open("GET", "AjaxDaily.aspx?ID=" + id + "&Date=" + date + "&AdjustmentBonus=" + encodeURIComponent(document.getElementById("bonus" + id).value), false);
            x.send(null);
            alert({ "1": "结算成功", "0": "结算失败", "-1": "该日分红已经结算，请勿重复结算" }[x.responseText.replace(/\s/g, "")] || "结算出错");
            location.reload();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            日期：<cc1:Calendar ID="calCreatDate" runat="server" />
            结算日期：<cc1:Calendar ID="calOperateDate" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
        </div>
        <table class="list">
            <tr>
                <th>编号</th>
                <th>日期</th>
                <th>当日分红</th>
                <th>发放分红</th>
                <th>状态</th>
                <th>操作人</th>
                <th>结算时间</th>
                <th>操作</th>
            </tr>
            <asp:Repeater ID="rptBonus" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("ID") %></td>
                        <td><a href="DailyDividendsByDay.aspx?date=<%# Eval("AddTime", "{0:yyyy-MM-dd}") %>"><%# Eval("AddTime", "{0:yyyy-MM-dd}") %></a></td>
                        <td><%# Eval("Bonus") %></td>
                        <td><input id="bonus<%# Eval("ID") %>" value="<%# Convert.ToBoolean(Eval("Staus")) ? Eval("AdjustmentBonus") : Eval("Bonus") %>" size="10" /></td>
                        <td><%# Convert.ToBoolean(Eval("Staus")) ? "已结算" : "未结算" %></td>
                        <td><%# Eval("OperBy") %></td>
                        <td><%# Eval("OperTime", "{0:yyyy-MM-dd HH:mm}") %></td>
                        <td><input type="button" value="结算" onclick="settle(<%# Eval("ID") %>, '<%# Eval("AddTime", "{0:yyyy-MM-dd}") %>')" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
