<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.CommentInfo.Add" %>
<html><head><meta charset="utf-8" /><title>添加商品评论</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>type</th><td><asp:TextBox ID="txttype" runat="server" /></td></tr>
<tr><th>username</th><td><asp:TextBox ID="txtusername" runat="server" /></td></tr>
<tr><th>uid</th><td><asp:TextBox ID="txtuid" runat="server" /></td></tr>
<tr><th>isreguser</th><td><asp:TextBox ID="txtisreguser" runat="server" /></td></tr>
<tr><th>grade</th><td><asp:TextBox ID="txtgrade" runat="server" /></td></tr>
<tr><th>title</th><td><asp:TextBox ID="txttitle" runat="server" /></td></tr>
<tr><th>tag</th><td><asp:TextBox ID="txttag" runat="server" /></td></tr>
<tr><th>contentlist</th><td><asp:TextBox ID="txtcontentlist" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><th>commenttime</th><td><asp:TextBox ID="txtcommenttime" runat="server" /></td></tr>
<tr><th>commentid</th><td><asp:TextBox ID="txtcommentid" runat="server" /></td></tr>
<tr><th>againstnum</th><td><asp:TextBox ID="txtagainstnum" runat="server" /></td></tr>
<tr><th>supportnum</th><td><asp:TextBox ID="txtsupportnum" runat="server" /></td></tr>
<tr><th>flowernum</th><td><asp:TextBox ID="txtflowernum" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
