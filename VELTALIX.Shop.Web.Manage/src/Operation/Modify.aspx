<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Operation.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>修改操作</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">操作代码：</td><td><asp:TextBox ID="txtCode" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">操作名称：</td><td><asp:TextBox ID="txtOpName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">说明：</td><td><asp:TextBox ID="txtnote" runat="server"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
