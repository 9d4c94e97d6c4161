<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SiteConfig.Edit" %>
<html><head><meta charset="utf-8" /><title>站点配置</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><td class="label">站点标题</td><td><asp:TextBox ID="txtSiteTitle" runat="server" Width="400px" /></td></tr>
<tr><td class="label">站点域名</td><td><asp:TextBox ID="txtSiteDomian" runat="server" Width="400px" /></td></tr>
<tr><td class="label">电话</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
<tr><td class="label">传真</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
<tr><td class="label">邮箱</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td class="label">Logo 路径</td><td><asp:TextBox ID="txtLogoPath" runat="server" Width="400px" /></td></tr>
<tr><td class="label">版权信息</td><td><asp:TextBox ID="txtCopyRight" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td class="label">Meta 描述</td><td><asp:TextBox ID="txtMeteInfo" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td class="label">Meta 关键字</td><td><asp:TextBox ID="txtMeteKey" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /></td></tr>
</table>
</form></body></html>
