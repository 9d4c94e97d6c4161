<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Members.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>会员管理</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            账号：<asp:TextBox ID="txKeyword" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
        </div>
        <table class="list">
            <tr><th>选择</th><th>编号</th><th>账号</th><th>会员号</th><th>邮箱</th><th>状态</th><th>注册时间</th><th>操作</th></tr>
            <asp:Repeater ID="rptUsers" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("UID") %>'></asp:Label></td>
                        <td><%# Eval("Account") %></td>
                        <td><%# Eval("Signed") %></td>
                        <td><%# Eval("Email") %></td>
                        <td><%# Convert.ToString(Eval("State")) == "1" ? "正常" : "禁用" %></td>
                        <td><%# Eval("RegisterDate") %></td>
                        <td><a href="Edit.aspx?UserID=<%# Eval("UID") %>">编辑</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div class="toolbar"><asp:LinkButton ID="lnkDeleteSelecteds" runat="server" OnClick="lnkDeleteSelecteds_Click">删除所选</asp:LinkButton></div>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
