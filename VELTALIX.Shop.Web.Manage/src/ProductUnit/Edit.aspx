<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductUnit.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑商品单位</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">单位名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox> *</td></tr>
            <tr><td class="label">排序：</td><td><asp:TextBox ID="txtSortNum" runat="server"></asp:TextBox> *</td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
