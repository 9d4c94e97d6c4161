<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.PowerToRoles.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>修改角色权限</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblID" runat="server"></asp:Label></td></tr>
            <tr><td class="label">角色ID：</td><td><asp:TextBox ID="txtRolesID" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">权限ID：</td><td><asp:TextBox ID="txtPowerID" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">分类ID：</td><td><asp:TextBox ID="txtResourceId" runat="server"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
