<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.orderShowEndPage" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>订单提交成功</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>订单提交成功</h2>
        <asp:Literal ID="LiteralOrderByInfo" runat="server" />
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
