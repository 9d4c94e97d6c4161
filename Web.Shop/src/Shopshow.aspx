<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Shopshow" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><asp:Literal ID="LiteralShopTitle" runat="server" /></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><asp:Literal ID="LiteralProductLargePic" runat="server" /></div>
            <div class="content">
                <h2><asp:Literal ID="LiteralShopShowTitle" runat="server" /></h2>
                <p><asp:Literal ID="LiteralShopIntrModel" runat="server" /></p>
                <p><asp:Literal ID="LiteralShopParameterModel" runat="server" /></p>
                <p><asp:Literal ID="LiteralShopAddress" runat="server" /></p>
                <asp:Literal ID="LiteralProInfo" runat="server" />
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
