<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryAreaSet.Add" %>
<html><head><meta charset="utf-8" /><title>添加配送地区费用</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>DeliveryMode</th><td><asp:TextBox ID="txtDeliveryMode" runat="server" /></td></tr>
<tr><th>AreaName</th><td><asp:TextBox ID="txtAreaName" runat="server" /></td></tr>
<tr><th>AreaId</th><td><asp:TextBox ID="txtAreaId" runat="server" /></td></tr>
<tr><th>BasicFees</th><td><asp:TextBox ID="txtBasicFees" runat="server" /></td></tr>
<tr><th>FreeAmount</th><td><asp:TextBox ID="txtFreeAmount" runat="server" /></td></tr>
<tr><th>CODPayFees</th><td><asp:TextBox ID="txtCODPayFees" runat="server" /></td></tr>
<tr><th>FeesCalculationWay</th><td><asp:TextBox ID="txtFeesCalculationWay" runat="server" /></td></tr>
<tr><th>SingleProductFees</th><td><asp:TextBox ID="txtSingleProductFees" runat="server" /></td></tr>
<tr><th>Overweight</th><td><asp:TextBox ID="txtOverweight" runat="server" /></td></tr>
<tr><th>PackagingCosts</th><td><asp:TextBox ID="txtPackagingCosts" runat="server" /></td></tr>
<tr><th>putouttyid</th><td><asp:TextBox ID="txtputouttyid" runat="server" /></td></tr>
<tr><th>putoutid</th><td><asp:TextBox ID="txtputoutid" runat="server" /></td></tr>
<tr><th>Overweight2</th><td><asp:TextBox ID="txtOverweight2" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
