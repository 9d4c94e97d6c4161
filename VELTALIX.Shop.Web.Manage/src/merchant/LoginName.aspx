<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.merchant.LoginName" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>代理商登录账号</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">名称：</td><td><asp:Label ID="lblMcName" runat="server"></asp:Label></td></tr>
            <tr><td class="label">级别：</td><td><asp:Label ID="lblMcLevel" runat="server"></asp:Label></td></tr>
            <tr><td class="label">登录名：</td><td><asp:TextBox ID="txName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">密码：</td><td><asp:TextBox ID="txPassword" runat="server" TextMode="Password"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx?dls=1">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
