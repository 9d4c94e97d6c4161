<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.AgentS.PaymentKQpay.PaySend" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>快钱支付</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        table.form { border-collapse: collapse; width: 400px; margin: 30px auto 10px; }
        table.form td { border: 1px solid #c5d7ef; padding: 6px; }
        table.form td.l { width: 120px; text-align: right; background: #f4f8fd; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><th colspan="2">快钱支付 - 请确认订单信息</th></tr>
            <tr>
                <td class="l">支付银行：</td>
                <td><asp:Label ID="lblbank" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="l">订单号：</td>
                <td><asp:Label ID="Lab_orderId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="l">支付金额：</td>
                <td><asp:Label ID="Lab_orderAmount" runat="server"></asp:Label> 元</td>
            </tr>
            <tr>
                <td class="l">支付人：</td>
                <td><asp:Label ID="Lab_payerName" runat="server"></asp:Label></td>
            </tr>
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
        <div style="text-align: center;">
            <input type="submit" name="btnPay" value="确认支付" />
        </div>
    </form>
</body>
</html>
