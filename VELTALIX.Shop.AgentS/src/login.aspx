<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.Login" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>代理商登录</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        table.login { margin: 120px auto; border: 1px solid #8db2e3; background: #f4f8fd; }
        table.login td { padding: 6px; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <table class="login" cellspacing="0" cellpadding="0">
            <tr>
                <th colspan="2">代理商管理平台登录</th>
            </tr>
            <tr>
                <td align="right">用户名：</td>
                <td><asp:TextBox ID="txUsername" runat="server" MaxLength="50" Width="150px"></asp:TextBox></td>
            </tr>
            <tr>
                <td align="right">密&nbsp;&nbsp;码：</td>
                <td><asp:TextBox ID="txPassword" runat="server" TextMode="Password" MaxLength="50" Width="150px"></asp:TextBox></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="btnLogin_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
