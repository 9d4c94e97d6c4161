<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.MyAccountBalance" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>预存货款</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>预存货款</h2>
                <p>账户余额：<asp:Literal ID="LitealYuE" runat="server" /> 元　<a href="Deposit.aspx">充值</a></p>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
