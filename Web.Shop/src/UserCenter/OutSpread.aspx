<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.OutSpread" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>推广提现</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>推广提现</h2>
                <p>推广提成总额：<asp:Literal ID="LitealTotal" runat="server" /> 元　可提现：<asp:Literal ID="LitealYuE" runat="server" /> 元</p>
                <p>提现金额：<asp:TextBox ID="txtCounts" runat="server" /> 元
                    <asp:ImageButton ID="imgPay" runat="server" AlternateText="申请提现" OnClick="imgPay_Click" /></p>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
