<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Mall" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商城</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>商城</h2>
        <table class="list">
            <tr><th>编号</th><th>商品</th><th>市场价</th><th>商城价</th><th>销量</th></tr>
            <asp:Repeater ID="rptShop" runat="server"><ItemTemplate>
                <tr><td><%# Eval("NO") %></td><td><a href="/Productshow.aspx?d=<%# Eval("ID") %>"><%# Eval("Name") %></a></td>
                    <td><i>￥<%# Eval("MarketPrice") %></i></td><td><b>￥<%# Eval("ShopPrice") %></b></td><td><%# Eval("SaleNum") %></td></tr>
            </ItemTemplate></asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
