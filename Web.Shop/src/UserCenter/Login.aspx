<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.Login" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>会员登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>会员登录</h2>
        <table class="form">
            <tr><td>用户名：</td><td><input type="text" id="txtUserName" name="txtUserName" /></td></tr>
            <tr><td>密码：</td><td><input type="password" id="txtUserPwd" name="txtUserPwd" /></td></tr>
            <tr><td>验证码：</td><td><input type="text" id="txtCode" runat="server" maxlength="4" /> <img src="/UserControls/VerifyImagePage.aspx" alt="验证码" onclick="this.src='/UserControls/VerifyImagePage.aspx?'+Math.random()" /></td></tr>
            <tr><td></td><td><label><input type="checkbox" name="isRemember" value="1" />记住我</label></td></tr>
            <tr><td></td><td><asp:ImageButton ID="ibnLogin" runat="server" AlternateText="登录" OnClick="ibnLogin_Click" /> <a href="Register.aspx">注册新会员</a></td></tr>
        </table>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
