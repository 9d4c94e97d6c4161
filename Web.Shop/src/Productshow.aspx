<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Productshow" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <meta name="description" content="<%= m_MetaDescription %>" />
    <meta name="keywords" content="<%= m_Metakeywords %>" />
    <title><%= m_MetaTitle %></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <input type="hidden" id="txtPro" runat="server" />
        <input type="hidden" id="txtProPrice" runat="server" />
        <input type="hidden" id="txtProParam0" runat="server" />
        <h2><asp:Literal ID="LiteralProductTitle" runat="server" /></h2>
        <div class="main">
            <div class="side">
                <asp:Literal ID="LiteralProductLargePic" runat="server" />
                <div><asp:Literal ID="LiteralProductSmallPic" runat="server" /></div>
            </div>
            <div class="content">
                <h3><asp:Literal ID="LiteralProductShowTitle" runat="server" /></h3>
                <p>商品编号：<asp:Literal ID="LiteralNo" runat="server" /></p>
                <p>市场价：<i>￥<asp:Literal ID="LiteralMarkPrice" runat="server" /></i> 商城价：<b>￥<asp:Literal ID="LiteralShopPrice" runat="server" /></b></p>
                <p><asp:Literal ID="LiteralParam" runat="server" /></p>
                <p>库存：<asp:Literal ID="LiteralStock" runat="server" /> 已售：<asp:Literal ID="LiteralSellCount" runat="server" /></p>
                <p>配送：<asp:Literal ID="LiteralDelivery" runat="server" /> 运费：<span id="proFreight"></span></p>
                <p>数量：<input type="text" id="txtBuyCount" value="1" size="3" /> <input type="button" value="加入购物车" onclick="AddShopCart()" /> <input type="button" value="立即购买" onclick="BuyNow()" /> <span id="cartMsg"></span></p>
            </div>
        </div>
        <h2>商品介绍</h2>
        <asp:Literal ID="LiteralProInfo" runat="server" />
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
