<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentForm.Show" %>
<html><head><meta charset="utf-8" /><title>评论表单</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>id</th><td><asp:Label ID="lblid" runat="server" /></td></tr>
<tr><th>filed</th><td><asp:Label ID="lblfiled" runat="server" /></td></tr>
<tr><th>datavalue</th><td><asp:Label ID="lbldatavalue" runat="server" /></td></tr>
<tr><th>type</th><td><asp:Label ID="lbltype" runat="server" /></td></tr>
<tr><th>isrequire</th><td><asp:Label ID="lblisrequire" runat="server" /></td></tr>
</table>
<a href="list.aspx">返回</a>
</form></body></html>
