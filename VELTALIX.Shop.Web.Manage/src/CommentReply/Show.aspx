<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentReply.Show" %>
<html><head><meta charset="utf-8" /><title>评论回复</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>rid</th><td><asp:Label ID="lblrid" runat="server" /></td></tr>
<tr><th>commentid</th><td><asp:Label ID="lblcommentid" runat="server" /></td></tr>
<tr><th>uid</th><td><asp:Label ID="lbluid" runat="server" /></td></tr>
<tr><th>content</th><td><asp:Label ID="lblcontent" runat="server" /></td></tr>
<tr><th>replytime</th><td><asp:Label ID="lblreplytime" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
