<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ReturnOrders.SpreadOrders" %>
<%@ Register Assembly="DeathWebControls" Namespace="DeathWebControls" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>推广提现订单</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            账号：<asp:TextBox ID="txAccount" runat="server" />
            申请日期：<cc1:Calendar ID="calCreatDate" runat="server" />
            处理日期：<cc1:Calendar ID="calOperateDate" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
        </div>
        <div class="toolbar">
            导出申请日期：<cc1:Calendar ID="Calendar1" runat="server" />
            <asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem Value="-1">全部</asp:ListItem>
                <asp:ListItem Value="0">未处理</asp:ListItem>
                <asp:ListItem Value="2">已处理</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="Button1" runat="server" Text="导出Excel" OnClick="Button1_Click" />
        </div>
        <table class="list">
            <tr>
                <th>编号</th>
                <th>申请人</th>
                <th>提现金额</th>
                <th>申请时间</th>
                <th>状态</th>
                <th>处理时间</th>
                <th>操作人</th>
                <th>操作</th>
            </tr>
            <asp:Repeater ID="rptOrders" runat="server" OnItemCommand="rptOrders_ItemCommand">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("ID") %></td>
                        <td><%# GetUserName(Convert.ToInt32(Eval("UserID")), Convert.ToInt32(Eval("sType"))) %></td>
                        <td><%# Eval("ReturnMoney") %></td>
                        <td><%# Eval("CreatDate", "{0:yyyy-MM-dd HH:mm}") %></td>
                        <td><%# Convert.ToString(Eval("Status")) == "2" ? "已处理" : "未处理" %></td>
                        <td><%# Eval("OperateDate", "{0:yyyy-MM-dd HH:mm}") %></td>
                        <td><%# Eval("Operator") %></td>
                        <td><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="DoUpdate" CommandArgument='<%# Eval("ID") %>'>处理</asp:LinkButton></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
