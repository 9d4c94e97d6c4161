<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SYS_Function_Cms.Modify" %>
<html><head><meta charset="utf-8" /><title>修改CMS功能</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>CommID</th><td><asp:Label ID="lblCommID" runat="server" /></td></tr>
<tr><th>FuncCode</th><td><asp:Label ID="lblFuncCode" runat="server" /></td></tr>
<tr><th>FuncName</th><td><asp:TextBox ID="txtFuncName" runat="server" /></td></tr>
<tr><th>FuncURL</th><td><asp:TextBox ID="txtFuncURL" runat="server" /></td></tr>
<tr><th>TemplateID</th><td><asp:TextBox ID="txtTemplateID" runat="server" /></td></tr>
<tr><th>FuncStatus</th><td><asp:TextBox ID="txtFuncStatus" runat="server" /></td></tr>
<tr><th>FuncAD</th><td><asp:TextBox ID="txtFuncAD" runat="server" /></td></tr>
<tr><th>FunOrder</th><td><asp:TextBox ID="txtFunOrder" runat="server" /></td></tr>
<tr><th>CommMemo</th><td><asp:TextBox ID="txtCommMemo" runat="server" /></td></tr>
<tr><th>CommFlag</th><td><asp:TextBox ID="txtCommFlag" runat="server" /></td></tr>
<tr><th>CommVer</th><td><asp:TextBox ID="txtCommVer" runat="server" /></td></tr>
<tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancle_Click" /></td></tr>
</table>
</form></body></html>
