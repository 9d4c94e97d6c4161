<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.AreaCN.Add" %>
<html><head><meta charset="utf-8" /><title>添加地区管理</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>ParentID</th><td><asp:TextBox ID="txtParentID" runat="server" /></td></tr>
<tr><th>AreaState</th><td><asp:TextBox ID="txtAreaState" runat="server" /></td></tr>
<tr><th>AreaStateAB</th><td><asp:TextBox ID="txtAreaStateAB" runat="server" /></td></tr>
<tr><th>AreaCity</th><td><asp:TextBox ID="txtAreaCity" runat="server" /></td></tr>
<tr><th>AreaCode</th><td><asp:TextBox ID="txtAreaCode" runat="server" /></td></tr>
<tr><th>AreaSpellCN</th><td><asp:TextBox ID="txtAreaSpellCN" runat="server" /></td></tr>
<tr><th>zm_code</th><td><asp:TextBox ID="txtzm_code" runat="server" /></td></tr>
<tr><th>AreaRecommend</th><td><asp:TextBox ID="txtAreaRecommend" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
