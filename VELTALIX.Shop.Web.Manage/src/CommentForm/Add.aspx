<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentForm.Add" %>
<html><head><meta charset="utf-8" /><title>添加评论表单</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>filed</th><td><asp:TextBox ID="txtfiled" runat="server" /></td></tr>
<tr><th>datavalue</th><td><asp:TextBox ID="txtdatavalue" runat="server" /></td></tr>
<tr><th>type</th><td><asp:TextBox ID="txttype" runat="server" /></td></tr>
<tr><th>isrequire</th><td><asp:TextBox ID="txtisrequire" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
