<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryUserAddress.Show" %>
<html><head><meta charset="utf-8" /><title>收货地址</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>ID</th><td><asp:Label ID="lblID" runat="server" /></td></tr>
<tr><th>UserID</th><td><asp:Label ID="lblUserID" runat="server" /></td></tr>
<tr><th>UserName</th><td><asp:Label ID="lblUserName" runat="server" /></td></tr>
<tr><th>AreaCode</th><td><asp:Label ID="lblAreaCode" runat="server" /></td></tr>
<tr><th>AreaCodeInfo</th><td><asp:Label ID="lblAreaCodeInfo" runat="server" /></td></tr>
<tr><th>Phone</th><td><asp:Label ID="lblPhone" runat="server" /></td></tr>
<tr><th>Mobile</th><td><asp:Label ID="lblMobile" runat="server" /></td></tr>
<tr><th>Default</th><td><asp:Label ID="lblDefault" runat="server" /></td></tr>
<tr><th>CommMemo</th><td><asp:Label ID="lblCommMemo" runat="server" /></td></tr>
<tr><th>CommFlag</th><td><asp:Label ID="lblCommFlag" runat="server" /></td></tr>
<tr><th>CommVet</th><td><asp:Label ID="lblCommVet" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
