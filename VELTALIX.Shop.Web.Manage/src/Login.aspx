<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理登录</title>
</head>
<body style="font-size:12px; background:#f0f4f8;">
    <form id="form1" runat="server">
        <table cellpadding="6" cellspacing="0" style="margin:120px auto; border:1px solid #7a9cc6; background:#fff;">
            <tr>
                <td colspan="2" style="background:#7a9cc6; color:#fff; font-weight:bold; text-align:center;">后台管理系统登录</td>
            </tr>
            <tr>
                <td>用户名：</td>
                <td><asp:TextBox ID="txUsername" runat="server" Width="160px"></asp:TextBox></td>
            </tr>
            <tr>
                <td>密　码：</td>
                <td><asp:TextBox ID="txPassword" runat="server" TextMode="Password" Width="160px"></asp:TextBox></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="btnLogin_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
