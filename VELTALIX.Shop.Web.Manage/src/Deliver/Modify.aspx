<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.Deliver.Modify" %>
<html><head><meta charset="utf-8" /><title>修改配送公司</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>id</th><td><asp:Label ID="lblid" runat="server" /></td></tr>
<tr><th>name</th><td><asp:TextBox ID="txtname" runat="server" /></td></tr>
<tr><th>inceptprice</th><td><asp:TextBox ID="txtinceptprice" runat="server" /></td></tr>
<tr><th>inceptweight</th><td><asp:TextBox ID="txtinceptweight" runat="server" /></td></tr>
<tr><th>arrivepay</th><td><asp:TextBox ID="txtarrivepay" runat="server" /></td></tr>
<tr><th>description</th><td><asp:TextBox ID="txtdescription" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><th>addpriceladder</th><td><asp:TextBox ID="txtaddpriceladder" runat="server" /></td></tr>
<tr><th>addweightladder</th><td><asp:TextBox ID="txtaddweightladder" runat="server" /></td></tr>
<tr><th>boundprice</th><td><asp:TextBox ID="txtboundprice" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><th>isspecial</th><td><asp:TextBox ID="txtisspecial" runat="server" /></td></tr>
<tr><th>isused</th><td><asp:TextBox ID="txtisused" runat="server" /></td></tr>
<tr><th>putoutid</th><td><asp:TextBox ID="txtputoutid" runat="server" /></td></tr>
<tr><th>putouttyid</th><td><asp:TextBox ID="txtputouttyid" runat="server" /></td></tr>
<tr><th>sort</th><td><asp:TextBox ID="txtsort" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
