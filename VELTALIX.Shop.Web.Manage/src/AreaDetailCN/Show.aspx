<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.AreaDetailCN.Show" %>
<html><head><meta charset="utf-8" /><title>地区明细</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>AreaCode</th><td><asp:Label ID="lblAreaCode" runat="server" /></td></tr>
<tr><th>AreaName</th><td><asp:Label ID="lblAreaName" runat="server" /></td></tr>
<tr><th>ParentCode</th><td><asp:Label ID="lblParentCode" runat="server" /></td></tr>
<tr><th>QuickCode</th><td><asp:Label ID="lblQuickCode" runat="server" /></td></tr>
</table>
<a href="list.aspx">返回</a>
</form></body></html>
