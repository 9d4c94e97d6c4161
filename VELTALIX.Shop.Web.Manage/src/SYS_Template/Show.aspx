<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SYS_Template.Show" %>
<html><head><meta charset="utf-8" /><title>页面模板</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>T_ID</th><td><asp:Label ID="lblT_ID" runat="server" /></td></tr>
<tr><th>T_PageType</th><td><asp:Label ID="lblT_PageType" runat="server" /></td></tr>
<tr><th>T_PageTypeCN</th><td><asp:Label ID="lblT_PageTypeCN" runat="server" /></td></tr>
<tr><th>T_Note</th><td><asp:Label ID="lblT_Note" runat="server" /></td></tr>
<tr><th>T_PageNo</th><td><asp:Label ID="lblT_PageNo" runat="server" /></td></tr>
<tr><th>T_Body</th><td><asp:Label ID="lblT_Body" runat="server" /></td></tr>
<tr><th>CommMemo</th><td><asp:Label ID="lblCommMemo" runat="server" /></td></tr>
<tr><th>CommFlag</th><td><asp:Label ID="lblCommFlag" runat="server" /></td></tr>
<tr><th>CommVet</th><td><asp:Label ID="lblCommVet" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
