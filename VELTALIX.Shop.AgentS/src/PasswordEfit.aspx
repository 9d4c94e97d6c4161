<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.PasswordEfit" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>修改密码</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        table.form { border-collapse: collapse; width: 450px; }
        table.form td { border: 1px solid #c5d7ef; padding: 5px; }
        table.form td.l { width: 120px; text-align: right; background: #f4f8fd; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><th colspan="2">修改登录密码</th></tr>
            <tr>
                <td class="l">登录名：</td>
                <td><asp:TextBox ID="txName" runat="server" ReadOnly="true"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="l">原密码：</td>
                <td><asp:TextBox ID="txtpwd" runat="server" TextMode="Password"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="l">新密码：</td>
                <td><asp:TextBox ID="txtpwd2" runat="server" TextMode="Password"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="l">确认新密码：</td>
                <td><asp:TextBox ID="txtpwd3" runat="server" TextMode="Password"></asp:TextBox></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="btnSave" runat="server" Text="修改" OnClick="btnSave_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
