<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryMode.Add" %>
<html><head><meta charset="utf-8" /><title>添加配送方式</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>DistributionName</th><td><asp:TextBox ID="txtDistributionName" runat="server" /></td></tr>
<tr><th>DistributionDescription</th><td><asp:TextBox ID="txtDistributionDescription" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><th>InsuredCosts</th><td><asp:TextBox ID="txtInsuredCosts" runat="server" /></td></tr>
<tr><th>IsCOD</th><td><asp:TextBox ID="txtIsCOD" runat="server" /></td></tr>
<tr><th>Author</th><td><asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
<tr><th>Version</th><td><asp:TextBox ID="txtVersion" runat="server" /></td></tr>
<tr><th>IsInstallation</th><td><asp:TextBox ID="txtIsInstallation" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
