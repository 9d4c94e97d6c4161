<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Productinfo" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商品信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <input type="hidden" id="txtPro" runat="server" />
        <p><a href="/Productshow.aspx?d=<%= txtPro.Value %>">查看商品</a></p>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
