<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.SYS_Function_Cms.Show" %>
<html><head><meta charset="utf-8" /><title>CMS功能</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><th>CommID</th><td><asp:Label ID="lblCommID" runat="server" /></td></tr>
<tr><th>FuncCode</th><td><asp:Label ID="lblFuncCode" runat="server" /></td></tr>
<tr><th>FuncName</th><td><asp:Label ID="lblFuncName" runat="server" /></td></tr>
<tr><th>FuncURL</th><td><asp:Label ID="lblFuncURL" runat="server" /></td></tr>
<tr><th>TemplateID</th><td><asp:Label ID="lblTemplateID" runat="server" /></td></tr>
<tr><th>FuncStatus</th><td><asp:Label ID="lblFuncStatus" runat="server" /></td></tr>
<tr><th>FuncAD</th><td><asp:Label ID="lblFuncAD" runat="server" /></td></tr>
<tr><th>FunOrder</th><td><asp:Label ID="lblFunOrder" runat="server" /></td></tr>
<tr><th>CommMemo</th><td><asp:Label ID="lblCommMemo" runat="server" /></td></tr>
<tr><th>CommFlag</th><td><asp:Label ID="lblCommFlag" runat="server" /></td></tr>
<tr><th>CommVer</th><td><asp:Label ID="lblCommVer" runat="server" /></td></tr>
</table>
<a href="List.aspx">返回</a>
</form></body></html>
