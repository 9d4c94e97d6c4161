<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Operation.Show" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>查看操作</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">操作代码：</td><td><asp:Label ID="lblCode" runat="server"></asp:Label></td></tr>
            <tr><td class="label">操作名称：</td><td><asp:Label ID="lblOpName" runat="server"></asp:Label></td></tr>
            <tr><td class="label">说明：</td><td><asp:Label ID="lblnote" runat="server"></asp:Label></td></tr>
            <tr><td></td><td><a href="List.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
