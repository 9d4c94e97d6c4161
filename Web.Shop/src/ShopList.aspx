<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.ShopList" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商家</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <asp:Panel ID="Panel1" runat="server">
            <h2>商家</h2>
            <ul>
                <asp:Repeater ID="rptShop" runat="server"><ItemTemplate>
                    <li><a href="/Shopshow.aspx?s=<%# Eval("ID") %>"><%# Eval("McName") %></a> <%# Eval("Address") %></li>
                </ItemTemplate></asp:Repeater>
            </ul>
            <asp:Literal ID="LiteralTips" runat="server" />
            <webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server">
            <h2>联盟商家</h2>
            <ul>
                <asp:Repeater ID="rptShop1" runat="server"><ItemTemplate>
                    <li><a href="/Shopshow.aspx?s=<%# Eval("ID") %>"><%# Eval("McName") %></a> <%# Eval("Address") %></li>
                </ItemTemplate></asp:Repeater>
            </ul>
            <asp:Literal ID="LiteralTip1" runat="server" />
            <webdiyer:AspNetPager ID="Pager1" runat="server" PageSize="20" OnPageChanged="Pager1_PageChanged" />
        </asp:Panel>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
