<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.PaymentKQpay.PaySend" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>快钱支付</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>快钱支付 - 请确认订单信息</h2>
        <table class="form">
            <tr><td>订单号：</td><td><asp:Label ID="Lab_orderId" runat="server" /></td></tr>
            <tr><td>支付金额：</td><td><asp:Label ID="Lab_orderAmount" runat="server" /> 元</td></tr>
            <tr><td>支付人：</td><td><asp:Label ID="Lab_payerName" runat="server" /></td></tr>
        </table>
    </form>
    <form name="kqPay" id="kqPay" method="post" action="<%=url%>">
        <input type="hidden" runat="server" id="inputCharset" />
        <input type="hidden" runat="server" id="pageUrl" />
        <input type="hidden" runat="server" id="bgUrl" />
        <input type="hidden" runat="server" id="version" />
        <input type="hidden" runat="server" id="language" />
        <input type="hidden" runat="server" id="signType" />
        <input type="hidden" runat="server" id="merchantAcctId" />
        <input type="hidden" runat="server" id="payerName" />
        <input type="hidden" runat="server" id="payerContactType" />
        <input type="hidden" runat="server" id="payerContact" />
        <input type="hidden" runat="server" id="orderId" />
        <input type="hidden" runat="server" id="orderAmount" />
        <input type="hidden" runat="server" id="orderTime" />
        <input type="hidden" runat="server" id="productName" />
        <input type="hidden" runat="server" id="productNum" />
        <input type="hidden" runat="server" id="productId" />
        <input type="hidden" runat="server" id="productDesc" />
        <input type="hidden" runat="server" id="ext1" />
        <input type="hidden" runat="server" id="ext2" />
        <input type="hidden" runat="server" id="payType" />
        <input type="hidden" runat="server" id="bankId" />
        <input type="hidden" runat="server" id="redoFlag" />
        <input type="hidden" runat="server" id="pid" />
        <input type="hidden" runat="server" id="signMsg" />
        <p><input type="submit" value="确认支付" /></p>
    </form>
    <uc:PageFoot ID="PageFoot" runat="server" />
</body>
</html>
