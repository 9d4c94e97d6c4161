<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.shoppingCart" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>我的购物车</title>
</head>
<body onload="CartTotal()">
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>我的购物车</h2>
        <ul class="cart"><asp:Literal ID="LiteralShopCart" runat="server" /></ul>
        <div id="cartTotal"></div>
        <p><asp:Literal ID="LiteralAddOrder" runat="server" /></p>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
