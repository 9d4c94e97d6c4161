<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.ArticleType.Add" %>
<html><head><meta charset="utf-8" /><title>添加文章类型</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>TypeName</th><td><asp:TextBox ID="txtTypeName" runat="server" /></td></tr>
<tr><th>ParentID</th><td><asp:TextBox ID="txtParentID" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
