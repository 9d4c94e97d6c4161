<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.PayMethod.Edit" %>
<html><head><meta charset="utf-8" /><title>编辑支付方式</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><td class="label">名称</td><td><asp:TextBox ID="tbxName" runat="server" /></td></tr>
<tr><td class="label">系统名称</td><td><asp:TextBox ID="tbxSysName" runat="server" /></td></tr>
<tr><td class="label">UID</td><td><asp:TextBox ID="txtUID" runat="server" /></td></tr>
<tr><td class="label">商户号</td><td><asp:TextBox ID="tbxAccount" runat="server" /></td></tr>
<tr><td class="label">密钥</td><td><asp:TextBox ID="tbxCertKey" runat="server" Width="400px" /></td></tr>
<tr><td class="label">网关地址</td><td><asp:TextBox ID="tbxServerUrl" runat="server" Width="400px" /></td></tr>
<tr><td class="label">返回地址</td><td><asp:TextBox ID="tbxReturnUrl" runat="server" Width="400px" /></td></tr>
<tr><td class="label">通知地址</td><td><asp:TextBox ID="tbxNotifyUrl" runat="server" Width="400px" /></td></tr>
<tr><td class="label">字符集</td><td><asp:TextBox ID="tbxCharset" runat="server" /></td></tr>
<tr><td class="label">启用</td><td><asp:CheckBox ID="chkIsEnable" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回</a></td></tr>
</table>
</form></body></html>
