<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductTuanGou.Show" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商品团购</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">商品ID：</td><td><asp:Label ID="lblproductid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">商品名称：</td><td><asp:Label ID="lblproductName" runat="server"></asp:Label></td></tr>
            <tr><td class="label">开始时间：</td><td><asp:Label ID="lblstartime" runat="server"></asp:Label></td></tr>
            <tr><td class="label">结束时间：</td><td><asp:Label ID="lblendtime" runat="server"></asp:Label></td></tr>
            <tr><td class="label">保证金：</td><td><asp:Label ID="lbldeposit" runat="server"></asp:Label></td></tr>
            <tr><td class="label">限团数量：</td><td><asp:Label ID="lblcount" runat="server"></asp:Label></td></tr>
            <tr><td class="label">赠送积分：</td><td><asp:Label ID="lbldonateintegral" runat="server"></asp:Label></td></tr>
            <tr><td class="label">购买数量数组：</td><td><asp:Label ID="lblladdercount" runat="server"></asp:Label></td></tr>
            <tr><td class="label">对应价格数组：</td><td><asp:Label ID="lblladderPrice" runat="server"></asp:Label></td></tr>
            <tr><td class="label">描述：</td><td><asp:Label ID="lbldescription" runat="server"></asp:Label></td></tr>
            <tr><td class="label">发布人ID：</td><td><asp:Label ID="lblputoutid" runat="server"></asp:Label></td></tr>
            <tr><td></td><td><a href="List.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
