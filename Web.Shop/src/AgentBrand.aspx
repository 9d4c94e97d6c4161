<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.AgentBrand" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>代理品牌</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>代理品牌</h2>
        <div class="items">
            <asp:Repeater ID="rptABrand" runat="server"><ItemTemplate>
                <div class="item"><img src="<%# Eval("image") %>" width="140" height="140" /><br /><b><%# Eval("name") %></b><br /><%# Eval("description") %></div>
            </ItemTemplate></asp:Repeater>
        </div>
        <asp:Literal ID="LiteralTips" runat="server" />
        <webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
