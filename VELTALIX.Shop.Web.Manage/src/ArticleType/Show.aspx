<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.ArticleType.Show" %>
<html><head><meta charset="utf-8" /><title>文章类型</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>ID</th><td><asp:Label ID="lblID" runat="server" /></td></tr>
<tr><th>TypeName</th><td><asp:Label ID="lblTypeName" runat="server" /></td></tr>
<tr><th>ParentID</th><td><asp:Label ID="lblParentID" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
