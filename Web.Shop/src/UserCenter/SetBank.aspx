<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.SetBank" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>银行信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>银行信息</h2>
                <asp:Panel ID="Panel1" runat="server">
                    <table class="form">
                        <tr><td>开户人：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
                        <tr><td>银行卡号：</td><td><asp:TextBox ID="txtBankCard" runat="server" /></td></tr>
                        <tr><td>开户银行：</td><td><asp:TextBox ID="txtBankName" runat="server" /></td></tr>
                        <tr><td>联系电话：</td><td><asp:TextBox ID="txtContact" runat="server" /></td></tr>
                        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
                            <asp:Button ID="btnReset" runat="server" Text="修改" OnClick="btnReset_Click" /></td></tr>
                    </table>
                </asp:Panel>
                <asp:Panel ID="Panel2" runat="server" Visible="false">
                    <table class="form">
                        <tr><td colspan="2"><asp:Label ID="lbTips" runat="server" Text="修改银行信息前，请输入二级密码" /></td></tr>
                        <tr><td>二级密码：</td><td><asp:TextBox ID="txtSecPwd" runat="server" TextMode="Password" /></td></tr>
                        <tr><td></td><td><asp:Button ID="btnCheck" runat="server" Text="确定" OnClick="btnCheck_Click" /></td></tr>
                    </table>
                </asp:Panel>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
