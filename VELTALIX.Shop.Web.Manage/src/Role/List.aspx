<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Role.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>角色管理</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            角色名：<asp:TextBox ID="txKeyword" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <a href="Edit.aspx">添加角色</a>
        </div>
        <table class="list">
            <tr><th>选择</th><th>编号</th><th>角色名</th><th>说明</th><th>操作</th></tr>
            <asp:Repeater ID="rptRoles" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>'></asp:Label></td>
                        <td><asp:Label ID="Label2" runat="server" Text='<%# Eval("RName") %>'></asp:Label></td>
                        <td><%# Eval("Intro") %></td>
                        <td><a href="Edit.aspx?RoleId=<%# Eval("ID") %>">权限设置</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div class="toolbar"><asp:Button ID="btnDeleteSelecteds" runat="server" Text="删除所选" OnClick="btnDeleteSelecteds_Click" /></div>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
