<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentReply.Modify" %>
<html><head><meta charset="utf-8" /><title>修改评论回复</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>rid</th><td><asp:Label ID="lblrid" runat="server" /></td></tr>
<tr><th>commentid</th><td><asp:TextBox ID="txtcommentid" runat="server" /></td></tr>
<tr><th>uid</th><td><asp:TextBox ID="txtuid" runat="server" /></td></tr>
<tr><th>content</th><td><asp:TextBox ID="txtcontent" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><th>replytime</th><td><asp:TextBox ID="txtreplytime" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
