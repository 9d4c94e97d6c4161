<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.OutRebates" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>返利提现</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>返利提现</h2>
                <p>返利余额：<asp:Literal ID="LitealYuE" runat="server" /> 元　累计消费：<asp:Literal ID="LitealSpend" runat="server" /> 元</p>
                <p>提现金额：<asp:TextBox ID="txtCounts" runat="server" /> 元
                    <asp:ImageButton ID="imgPay" runat="server" AlternateText="申请提现" OnClick="imgPay_Click" /></p>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
