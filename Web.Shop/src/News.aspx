<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.News" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>新闻</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2><asp:Literal ID="LiteralTitle" runat="server" /></h2>
        <asp:Literal ID="LiteralArticle" runat="server" />
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
