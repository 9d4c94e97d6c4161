<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryAreaSet.Show" %>
<html><head><meta charset="utf-8" /><title>配送地区费用</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>Id</th><td><asp:Label ID="lblId" runat="server" /></td></tr>
<tr><th>DeliveryMode</th><td><asp:Label ID="lblDeliveryMode" runat="server" /></td></tr>
<tr><th>AreaName</th><td><asp:Label ID="lblAreaName" runat="server" /></td></tr>
<tr><th>AreaId</th><td><asp:Label ID="lblAreaId" runat="server" /></td></tr>
<tr><th>BasicFees</th><td><asp:Label ID="lblBasicFees" runat="server" /></td></tr>
<tr><th>FreeAmount</th><td><asp:Label ID="lblFreeAmount" runat="server" /></td></tr>
<tr><th>CODPayFees</th><td><asp:Label ID="lblCODPayFees" runat="server" /></td></tr>
<tr><th>FeesCalculationWay</th><td><asp:Label ID="lblFeesCalculationWay" runat="server" /></td></tr>
<tr><th>SingleProductFees</th><td><asp:Label ID="lblSingleProductFees" runat="server" /></td></tr>
<tr><th>Overweight</th><td><asp:Label ID="lblOverweight" runat="server" /></td></tr>
<tr><th>PackagingCosts</th><td><asp:Label ID="lblPackagingCosts" runat="server" /></td></tr>
<tr><th>putouttyid</th><td><asp:Label ID="lblputouttyid" runat="server" /></td></tr>
<tr><th>putoutid</th><td><asp:Label ID="lblputoutid" runat="server" /></td></tr>
<tr><th>Overweight2</th><td><asp:Label ID="lblOverweight2" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
