<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductAuction.Show" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商品拍卖</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">编号：</td><td><asp:Label ID="lblid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">拍卖名称：</td><td><asp:Label ID="lblauctionname" runat="server"></asp:Label></td></tr>
            <tr><td class="label">描述：</td><td><asp:Label ID="lbldescription" runat="server"></asp:Label></td></tr>
            <tr><td class="label">商品ID：</td><td><asp:Label ID="lblproductid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">商品名称：</td><td><asp:Label ID="lblproductname" runat="server"></asp:Label></td></tr>
            <tr><td class="label">开始时间：</td><td><asp:Label ID="lblstarttime" runat="server"></asp:Label></td></tr>
            <tr><td class="label">结束时间：</td><td><asp:Label ID="lblendtime" runat="server"></asp:Label></td></tr>
            <tr><td class="label">起拍价：</td><td><asp:Label ID="lblprice" runat="server"></asp:Label></td></tr>
            <tr><td class="label">加价幅度：</td><td><asp:Label ID="lblpricerange" runat="server"></asp:Label></td></tr>
            <tr><td class="label">保证金：</td><td><asp:Label ID="lbldeposit" runat="server"></asp:Label></td></tr>
            <tr><td class="label">发布ID：</td><td><asp:Label ID="lblputoutid" runat="server"></asp:Label></td></tr>
            <tr><td class="label">发布人类型(0管理员)：</td><td><asp:Label ID="lblputouttypeid" runat="server"></asp:Label></td></tr>
            <tr><td></td><td><a href="List.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
