<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.AreaCN.Show" %>
<html><head><meta charset="utf-8" /><title>地区管理</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>AreaID</th><td><asp:Label ID="lblAreaID" runat="server" /></td></tr>
<tr><th>ParentID</th><td><asp:Label ID="lblParentID" runat="server" /></td></tr>
<tr><th>AreaState</th><td><asp:Label ID="lblAreaState" runat="server" /></td></tr>
<tr><th>AreaStateAB</th><td><asp:Label ID="lblAreaStateAB" runat="server" /></td></tr>
<tr><th>AreaCity</th><td><asp:Label ID="lblAreaCity" runat="server" /></td></tr>
<tr><th>AreaCode</th><td><asp:Label ID="lblAreaCode" runat="server" /></td></tr>
<tr><th>AreaSpellCN</th><td><asp:Label ID="lblAreaSpellCN" runat="server" /></td></tr>
<tr><th>zm_code</th><td><asp:Label ID="lblzm_code" runat="server" /></td></tr>
<tr><th>AreaRecommend</th><td><asp:Label ID="lblAreaRecommend" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
