<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Bonus" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>积分返利</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>积分返利</h2>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
