<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.PaymentKQpay.Default" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>快钱支付 - 选择银行</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>请选择支付银行</h2>
        <asp:RadioButtonList ID="rblBnakList" runat="server" RepeatDirection="Horizontal" />
        <p><asp:ImageButton ID="imgBtnSubmit" runat="server" AlternateText="下一步" OnClick="imgBtnSubmit_Click" /></p>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
