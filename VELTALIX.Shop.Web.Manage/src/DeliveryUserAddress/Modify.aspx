<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryUserAddress.Modify" %>
<html><head><meta charset="utf-8" /><title>修改收货地址</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>ID</th><td><asp:Label ID="lblID" runat="server" /></td></tr>
<tr><th>UserID</th><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
<tr><th>UserName</th><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><th>AreaCode</th><td><asp:TextBox ID="txtAreaCode" runat="server" /></td></tr>
<tr><th>AreaCodeInfo</th><td><asp:TextBox ID="txtAreaCodeInfo" runat="server" /></td></tr>
<tr><th>Phone</th><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
<tr><th>Mobile</th><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
<tr><th>Default</th><td><asp:TextBox ID="txtDefault" runat="server" /></td></tr>
<tr><th>CommMemo</th><td><asp:TextBox ID="txtCommMemo" runat="server" /></td></tr>
<tr><th>CommFlag</th><td><asp:TextBox ID="txtCommFlag" runat="server" /></td></tr>
<tr><th>CommVet</th><td><asp:TextBox ID="txtCommVet" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
