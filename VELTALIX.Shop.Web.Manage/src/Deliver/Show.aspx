<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.Deliver.Show" %>
<html><head><meta charset="utf-8" /><title>配送公司</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>id</th><td><asp:Label ID="lblid" runat="server" /></td></tr>
<tr><th>name</th><td><asp:Label ID="lblname" runat="server" /></td></tr>
<tr><th>inceptprice</th><td><asp:Label ID="lblinceptprice" runat="server" /></td></tr>
<tr><th>inceptweight</th><td><asp:Label ID="lblinceptweight" runat="server" /></td></tr>
<tr><th>arrivepay</th><td><asp:Label ID="lblarrivepay" runat="server" /></td></tr>
<tr><th>description</th><td><asp:Label ID="lbldescription" runat="server" /></td></tr>
<tr><th>addpriceladder</th><td><asp:Label ID="lbladdpriceladder" runat="server" /></td></tr>
<tr><th>addweightladder</th><td><asp:Label ID="lbladdweightladder" runat="server" /></td></tr>
<tr><th>boundprice</th><td><asp:Label ID="lblboundprice" runat="server" /></td></tr>
<tr><th>isspecial</th><td><asp:Label ID="lblisspecial" runat="server" /></td></tr>
<tr><th>isused</th><td><asp:Label ID="lblisused" runat="server" /></td></tr>
<tr><th>putoutid</th><td><asp:Label ID="lblputoutid" runat="server" /></td></tr>
<tr><th>putouttyid</th><td><asp:Label ID="lblputouttyid" runat="server" /></td></tr>
<tr><th>sort</th><td><asp:Label ID="lblsort" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
