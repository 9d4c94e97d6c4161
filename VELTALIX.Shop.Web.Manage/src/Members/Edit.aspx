<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Members.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑会员</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">账号：</td><td><asp:Label ID="lblName" runat="server"></asp:Label></td></tr>
            <tr><td class="label">会员号：</td><td><asp:Label ID="lblAccountNum" runat="server"></asp:Label></td></tr>
            <tr><td class="label">登录密码：</td><td><asp:TextBox ID="txPassword" runat="server" TextMode="Password"></asp:TextBox> 不修改请留空</td></tr>
            <tr><td class="label">二级密码：</td><td><asp:TextBox ID="txCofferPassword" runat="server" TextMode="Password"></asp:TextBox> 不修改请留空</td></tr>
            <tr>
                <td class="label">状态：</td>
                <td>
                    <asp:RadioButtonList ID="rblIsEnable" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Value="1">正常</asp:ListItem>
                        <asp:ListItem Value="0">禁用</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr><td class="label">登录次数：</td><td><asp:Label ID="lblLoginNum" runat="server"></asp:Label></td></tr>
            <tr><td class="label">最后登录时间：</td><td><asp:Label ID="lblLastLoginDate" runat="server"></asp:Label></td></tr>
            <tr><td class="label">最后登录IP：</td><td><asp:Label ID="lblLastLoginIp" runat="server"></asp:Label></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
