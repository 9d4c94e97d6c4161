<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Orders.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>处理订单</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">订单号：</td><td><asp:Label ID="lblOrderNum" runat="server" /></td></tr>
            <tr><td class="label">订单金额：</td><td><asp:Label ID="lblPrice" runat="server" /></td></tr>
            <tr><td class="label">收货人：</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
            <tr><td class="label">收货地址：</td><td><asp:Label ID="lblAddress" runat="server" /></td></tr>
            <tr><td class="label">电话：</td><td><asp:Label ID="lblTel" runat="server" /></td></tr>
            <tr><td class="label">手机：</td><td><asp:Label ID="lblMobel" runat="server" /></td></tr>
            <tr><td class="label">快递公司：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
            <tr><td class="label">快递单号：</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="发货" OnClick="btnSave_Click" /> <a href="OrderList.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
