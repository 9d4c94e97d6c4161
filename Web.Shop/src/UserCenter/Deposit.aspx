<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.Deposit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>充值</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>充值</h2>
                <p>账户余额：<asp:Literal ID="LitealYuE" runat="server" /> 元</p>
                <p><asp:ImageButton ID="imgPay" runat="server" AlternateText="支付宝充值" OnClick="imgPay_Click" /></p>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
