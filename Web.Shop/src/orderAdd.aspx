<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.orderAdd" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>填写订单</title>
</head>
<body onload="FillAddress()">
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>商品清单</h2>
        <table class="list">
            <tr><th>商品</th><th>单价</th><th>数量</th><th>小计</th></tr>
            <asp:Literal ID="LiteralOrderList" runat="server" />
        </table>
        <h2>收货信息（默认收货地址，<a href="/UserCenter/DeliveryAddress.aspx">管理收货地址</a>）</h2>
        <asp:Literal ID="LiteralAddress" runat="server" />
        <table class="form">
            <tr><td>收货人：</td><td><input type="text" id="txtUserName" /></td></tr>
            <tr><td>地址：</td><td><input type="text" id="txtAddress" size="50" /></td></tr>
            <tr><td>电话：</td><td><input type="text" id="txtPhone" /></td></tr>
            <tr><td>手机：</td><td><input type="text" id="txtMobile" /></td></tr>
            <tr><td>发票抬头：</td><td><input type="text" id="txtInvoice" /></td></tr>
            <tr><td>备注：</td><td><input type="text" id="txtNote" size="50" /></td></tr>
        </table>
        <h2>支付方式</h2>
        <p><label><input type="radio" name="radBuyType" value="1" onclick="ChoosePay(1)" />支付宝</label>
            <label><input type="radio" name="radBuyType" value="2" onclick="ChoosePay(2)" />快钱网银（先款优惠）</label></p>
        <div id="payTotal"></div>
        <input type="hidden" id="txtEndPrice" runat="server" />
        <p><input type="button" value="提交订单" onclick="AddOrder()" /></p>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
