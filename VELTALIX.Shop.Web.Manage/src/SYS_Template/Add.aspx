<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SYS_Template.Add" %>
<html><head><meta charset="utf-8" /><title>添加页面模板</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>T_PageType</th><td><asp:TextBox ID="txtT_PageType" runat="server" /></td></tr>
<tr><th>T_PageTypeCN</th><td><asp:TextBox ID="txtT_PageTypeCN" runat="server" /></td></tr>
<tr><th>T_Note</th><td><asp:TextBox ID="txtT_Note" runat="server" /></td></tr>
<tr><th>T_PageNo</th><td><asp:TextBox ID="txtT_PageNo" runat="server" /></td></tr>
<tr><th>T_Body</th><td><asp:TextBox ID="txtT_Body" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><th>CommMemo</th><td><asp:TextBox ID="txtCommMemo" runat="server" /></td></tr>
<tr><th>CommFlag</th><td><asp:TextBox ID="txtCommFlag" runat="server" /></td></tr>
<tr><th>CommVet</th><td><asp:TextBox ID="txtCommVet" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
