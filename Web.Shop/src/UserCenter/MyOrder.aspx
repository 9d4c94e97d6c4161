<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.MyOrder" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>我的订单</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>我的订单</h2>
                <p><input type="text" id="txtKey" runat="server" value="订单号" onfocus="if (this.value == '订单号') this.value = '';" />
                    <asp:ImageButton ID="imgorderSearch" runat="server" AlternateText="查询" OnClick="imgorderSearch_Click" /></p>
                <table class="list">
                    <tr><th>订单号</th><th>商品</th><th>订单金额</th><th>应付金额</th><th>支付方式</th><th>订单状态</th><th>操作</th></tr>
                    <asp:Literal ID="LiteralOrderList" runat="server" />
                </table>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
