<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Productlist" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商品列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side">
                <h2>品牌</h2>
                <asp:Literal ID="LiteralBrandList" runat="server" />
                <h2>分类</h2>
                <asp:Literal ID="LiteralTypeList" runat="server" />
            </div>
            <div class="content">
                <div class="items">
                    <asp:Repeater ID="rptProList" runat="server"><ItemTemplate>
                            <div class="item"><a href="/Productshow.aspx?d=<%# Eval("ID") %>"><img src="<%# img_host + VELTALIX.Shop.Common.SetMicroImages.SetImages(140, 140, ps.GetCms_DocsPath(Eval("ID").ToString()).Split('|')[0].TrimStart('/'), "l") %>" width="140" height="140" /><br /><%# Eval("Name") %></a>
                                <br /><i>￥<%# Eval("MarketPrice") %></i> <b>￥<%# Eval("ShopPrice") %></b></div>
                    </ItemTemplate></asp:Repeater>
                </div>
                <asp:Literal ID="LiteralTips" runat="server" />
                <webdiyer:AspNetPager ID="Pager" runat="server" PageSize="8" OnPageChanged="Pager_PageChanged" />
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
