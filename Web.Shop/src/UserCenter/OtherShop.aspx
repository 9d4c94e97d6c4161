<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.OtherShop" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>联盟商家消费登记</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>联盟商家消费登记</h2>
                <table class="form">
                    <tr><td>商家：</td><td><asp:Literal ID="LiteralShop" runat="server" /></td></tr>
                    <tr><td>消费金额：</td><td><asp:TextBox ID="txtMoney" runat="server" /> 元</td></tr>
                    <tr><td></td><td><asp:ImageButton ID="imgUpdateRecord" runat="server" AlternateText="提交" OnClick="imgUpdateRecord_Click" /></td></tr>
                </table>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
