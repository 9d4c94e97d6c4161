<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Salesman.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑业务员</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">姓名：</td><td><asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">手机：</td><td><asp:TextBox ID="txtMobile" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">地址：</td><td><asp:TextBox ID="txtAddress" runat="server" Width="300px"></asp:TextBox></td></tr>
            <tr><td class="label">开户名：</td><td><asp:TextBox ID="txtname" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">开户银行：</td><td><asp:TextBox ID="txtBankName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">银行卡号：</td><td><asp:TextBox ID="txtBankCard" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">未发放金额：</td><td><asp:TextBox ID="txtMoney" runat="server" ReadOnly="true"></asp:TextBox></td></tr>
            <tr><td class="label">本次发放：</td><td><asp:TextBox ID="txtReturnMoney" runat="server"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
