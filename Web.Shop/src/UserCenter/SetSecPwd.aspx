<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.SetSecPwd" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>二级密码修改</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>二级密码修改</h2>
                <table class="form">
                    <tr><td>旧二级密码：</td><td><input type="password" id="txtOldPwd" runat="server" /></td></tr>
                    <tr><td>新二级密码：</td><td><input type="password" id="txtPwd" runat="server" /></td></tr>
                    <tr><td>确认新二级密码：</td><td><input type="password" id="txtPwdQ" runat="server" /></td></tr>
                    <tr><td></td><td><asp:ImageButton ID="imgUpdatePwd" runat="server" AlternateText="修改二级密码" OnClick="imgUpdatePwd_Click" /></td></tr>
                </table>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
