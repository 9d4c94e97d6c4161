<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryMode.Show" %>
<html><head><meta charset="utf-8" /><title>配送方式</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>Id</th><td><asp:Label ID="lblId" runat="server" /></td></tr>
<tr><th>DistributionName</th><td><asp:Label ID="lblDistributionName" runat="server" /></td></tr>
<tr><th>DistributionDescription</th><td><asp:Label ID="lblDistributionDescription" runat="server" /></td></tr>
<tr><th>InsuredCosts</th><td><asp:Label ID="lblInsuredCosts" runat="server" /></td></tr>
<tr><th>IsCOD</th><td><asp:Label ID="lblIsCOD" runat="server" /></td></tr>
<tr><th>Author</th><td><asp:Label ID="lblAuthor" runat="server" /></td></tr>
<tr><th>Version</th><td><asp:Label ID="lblVersion" runat="server" /></td></tr>
<tr><th>IsInstallation</th><td><asp:Label ID="lblIsInstallation" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
