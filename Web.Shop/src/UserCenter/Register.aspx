<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.Register" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>会员注册</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <h2>会员注册</h2>
        <table class="form">
            <tr><td>用户名：</td><td><input type="text" id="txtUserName" runat="server" onblur="CheckUserAcc()" /> <span id="accMsg"></span></td></tr>
            <tr><td>密码：</td><td><input type="password" id="txtUserPwd" name="txtUserPwd" /></td></tr>
            <tr><td>确认密码：</td><td><input type="password" id="txtUserPwdQ" name="txtUserPwdQ" /></td></tr>
            <tr><td>推荐人会员号：</td><td><input type="text" id="txtSpreader" runat="server" onblur="CheckSpreader()" /> <span id="spMsg"></span></td></tr>
            <tr><td>验证码：</td><td><input type="text" id="txtCode" runat="server" maxlength="4" /> <img src="/UserControls/VerifyImagePage.aspx" alt="验证码" onclick="this.src='/UserControls/VerifyImagePage.aspx?'+Math.random()" /></td></tr>
            <tr><td></td><td><asp:ImageButton ID="ibnUserReg" runat="server" AlternateText="注册" OnClick="ibnUserReg_Click" /> <a href="Login.aspx">已有账号，登录</a></td></tr>
        </table>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
