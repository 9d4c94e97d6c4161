<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.AllProducts" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>全部商品</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>全部商品</h2>
        <div class="items">
            <asp:Repeater ID="rptProList" runat="server"><ItemTemplate>
                            <div class="item"><a href="/Productshow.aspx?d=<%# Eval("ID") %>"><img src="<%# img_host + VELTALIX.Shop.Common.SetMicroImages.SetImages(140, 140, ps.GetCms_DocsPath(Eval("ID").ToString()).Split('|')[0].TrimStart('/'), "l") %>" width="140" height="140" /><br /><%# Eval("Name") %></a>
                                <br /><i>￥<%# Eval("MarketPrice") %></i> <b>￥<%# Eval("ShopPrice") %></b></div>
            </ItemTemplate></asp:Repeater>
        </div>
        <asp:Literal ID="LiteralTips" runat="server" />
        <webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
