<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.MyRebates" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>我的返利</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>我的返利　<asp:Literal ID="LiteralOrderSearch" runat="server" /></h2>
                <div id="rebateList"><asp:Literal ID="LiteralList" runat="server" /></div>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
