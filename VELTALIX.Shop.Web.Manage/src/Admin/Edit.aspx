<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Admin.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑管理员</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">账号：</td><td><asp:TextBox ID="txName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">密码：</td><td><asp:TextBox ID="txPassword" runat="server" TextMode="Password"></asp:TextBox> 不修改请留空</td></tr>
            <tr><td class="label">角色：</td><td><asp:RadioButtonList ID="radRolesList" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
