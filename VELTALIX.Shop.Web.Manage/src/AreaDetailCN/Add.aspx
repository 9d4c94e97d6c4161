<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.AreaDetailCN.Add" %>
<html><head><meta charset="utf-8" /><title>添加地区明细</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>AreaCode</th><td><asp:TextBox ID="txtAreaCode" runat="server" /></td></tr>
<tr><th>AreaName</th><td><asp:TextBox ID="txtAreaName" runat="server" /></td></tr>
<tr><th>ParentCode</th><td><asp:TextBox ID="txtParentCode" runat="server" /></td></tr>
<tr><th>QuickCode</th><td><asp:TextBox ID="txtQuickCode" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
