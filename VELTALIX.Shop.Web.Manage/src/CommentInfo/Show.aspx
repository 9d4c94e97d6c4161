<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentInfo.Show" %>
<html><head><meta charset="utf-8" /><title>商品评论</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>id</th><td><asp:Label ID="lblid" runat="server" /></td></tr>
<tr><th>type</th><td><asp:Label ID="lbltype" runat="server" /></td></tr>
<tr><th>username</th><td><asp:Label ID="lblusername" runat="server" /></td></tr>
<tr><th>uid</th><td><asp:Label ID="lbluid" runat="server" /></td></tr>
<tr><th>isreguser</th><td><asp:Label ID="lblisreguser" runat="server" /></td></tr>
<tr><th>grade</th><td><asp:Label ID="lblgrade" runat="server" /></td></tr>
<tr><th>title</th><td><asp:Label ID="lbltitle" runat="server" /></td></tr>
<tr><th>tag</th><td><asp:Label ID="lbltag" runat="server" /></td></tr>
<tr><th>contentlist</th><td><asp:Label ID="lblcontentlist" runat="server" /></td></tr>
<tr><th>commenttime</th><td><asp:Label ID="lblcommenttime" runat="server" /></td></tr>
<tr><th>commentid</th><td><asp:Label ID="lblcommentid" runat="server" /></td></tr>
<tr><th>againstnum</th><td><asp:Label ID="lblagainstnum" runat="server" /></td></tr>
<tr><th>supportnum</th><td><asp:Label ID="lblsupportnum" runat="server" /></td></tr>
<tr><th>flowernum</th><td><asp:Label ID="lblflowernum" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
