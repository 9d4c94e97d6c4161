<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.Home" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>会员中心</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>会员中心</h2>
                <p>您好，<asp:Literal ID="LiteralUserName" runat="server" />　会员编号：<asp:Literal ID="LiteralMemberNO" runat="server" />　<asp:Literal ID="LiteralMsgCount" runat="server" /></p>
                <p>账户余额：<asp:Literal ID="LiteralBalance" runat="server" /> 元　累计消费：<asp:Literal ID="LiteralTotalSum" runat="server" /> 元</p>
                <p>积分：<asp:Literal ID="LiteralTotal" runat="server" />　已用积分：<asp:Literal ID="LiteralUsed" runat="server" />　待付款订单：<asp:Literal ID="LiteralNoOrder" runat="server" /> 个</p>
                <p>最近登录：<asp:Literal ID="LiteralEndLoginTime" runat="server" />　<a href="OtherShop.aspx">联盟商家消费登记</a></p>
                <h2>最近订单　<asp:Literal ID="LiteralOrderSearch" runat="server" /></h2>
                <table class="list">
                    <tr><th>订单号</th><th>订单金额</th><th>应付金额</th><th>支付方式</th><th>订单状态</th><th>操作</th></tr>
                    <asp:Literal ID="LiteralOrderList" runat="server" />
                </table>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
