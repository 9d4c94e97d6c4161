<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.ReturnSpread" %>
<%@ Register Assembly="DeathWebControls" Namespace="DeathWebControls" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>推广提现记录</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        table.list { border-collapse: collapse; width: 100%; }
        table.list th { background: #e8f0fb; }
        table.list td, table.list th { border: 1px solid #c5d7ef; padding: 4px; text-align: center; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <div style="padding: 5px 0;">
            申请日期：<cc1:Calendar ID="calCreatDate" runat="server" />
            至 <cc1:Calendar ID="calOperateDate" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
        </div>
        <table class="list">
            <tr>
                <th>编号</th>
                <th>申请人</th>
                <th>提现金额</th>
                <th>申请时间</th>
                <th>状态</th>
                <th>处理时间</th>
            </tr>
            <asp:Repeater ID="rptOrders" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("ID") %></td>
                        <td><%# GetUserName(Convert.ToInt32(Eval("UserID")), Convert.ToInt32(Eval("sType"))) %></td>
                        <td><%# Eval("ReturnMoney") %></td>
                        <td><%# Eval("CreatDate", "{0:yyyy-MM-dd HH:mm}") %></td>
                        <td><%# Convert.ToString(Eval("Status")) == "2" ? "已处理" : "未处理" %></td>
                        <td><%# Eval("OperateDate", "{0:yyyy-MM-dd HH:mm}") %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
