<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.PowerToRoles.Show" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>查看角色权限</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblID" runat="server"></asp:Label></td></tr>
            <tr><td class="label">角色ID：</td><td><asp:Label ID="lblRolesID" runat="server"></asp:Label></td></tr>
            <tr><td class="label">权限ID：</td><td><asp:Label ID="lblPowerID" runat="server"></asp:Label></td></tr>
            <tr><td class="label">分类ID：</td><td><asp:Label ID="lblResourceId" runat="server"></asp:Label></td></tr>
            <tr><td></td><td><a href="list.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
