<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Orders.AgentOrderOp" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>结算代理商订单</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">订单号：</td><td><asp:Label ID="lblOrderNum" runat="server" /></td></tr>
            <tr><td class="label">会员：</td><td><asp:Label ID="lblAccountName" runat="server" /></td></tr>
            <tr><td class="label">会员编号：</td><td><asp:Label ID="lblAccountNum" runat="server" /></td></tr>
            <tr><td class="label">订单金额：</td><td><asp:Label ID="lblPrice" runat="server" /></td></tr>
            <tr><td class="label">收货人：</td><td><asp:Label ID="lblUserName" runat="server" /></td></tr>
            <tr><td class="label">收货地址：</td><td><asp:Label ID="lblAddress" runat="server" /></td></tr>
            <tr><td class="label">电话：</td><td><asp:Label ID="lblTel" runat="server" /></td></tr>
            <tr><td class="label">手机：</td><td><asp:Label ID="lblMobel" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="结算" OnClick="btnSave_Click" /> <a href="AgentOrderList.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
