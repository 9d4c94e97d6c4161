<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.MyAccount" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>个人信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>个人信息</h2>
                <table class="form">
                    <tr><td>用户名：</td><td><asp:Literal ID="LiteralAcc" runat="server" /></td></tr>
                    <tr><td>手机：</td><td><input type="text" id="txtUserMobile" runat="server" /></td></tr>
                    <tr><td>电话：</td><td><input type="text" id="txtUserTel" runat="server" /></td></tr>
                    <tr><td>电子邮件：</td><td><input type="text" id="txtUserMail" runat="server" /></td></tr>
                    <tr><td>生日：</td><td><input type="text" id="txtUserBirthday" runat="server" /> (如 1990-01-31)</td></tr>
                    <tr><td>职业：</td><td><asp:Literal ID="LiteralZhiYe" runat="server" /></td></tr>
                    <tr><td>性别：</td><td><asp:Literal ID="LiteralSex" runat="server" /></td></tr>
                    <tr><td></td><td><asp:ImageButton ID="imgUpdate" runat="server" AlternateText="保存" OnClick="imgUpdate_Click" /></td></tr>
                </table>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
