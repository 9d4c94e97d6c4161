<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.Agent" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>代理加盟</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>代理加盟</h2>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
