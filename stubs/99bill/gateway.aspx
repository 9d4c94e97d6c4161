<%-- A stand-in for the 99bill (快钱) payment gateway, written for this project; not the real service.
     It takes the form that the send pages (PaymentKQpay/PaySend.aspx) post and answers that the order stays unpaid.
     It signs nothing, calls no receive page and changes no row. --%>
<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>快钱支付（模拟网关）</title>
</head>
<body>
    <p>订单号：<%= HttpUtility.HtmlEncode(Request.Form["orderId"]) %></p>
    <p>支付金额：<%= (Convert.ToDecimal(Request.Form["orderAmount"]) / 100).ToString("0.00") %> 元</p>
    <p>这是快钱网关的模拟页面，不进行真实支付：该订单仍未支付。</p>
</body>
</html>
