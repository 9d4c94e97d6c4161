<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.Bank.Edit" %>
<html><head><meta charset="utf-8" /><title>编辑银行</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><td class="label">银行名称</td><td><asp:TextBox ID="tbxName" runat="server" /></td></tr>
<tr><td class="label">代码</td><td><asp:TextBox ID="tbxCode" runat="server" /></td></tr>
<tr><td class="label">系统名称</td><td><asp:TextBox ID="tbxSysName" runat="server" /></td></tr>
<tr><td class="label">日限额</td><td><asp:TextBox ID="tbxDailyLimit" runat="server" /></td></tr>
<tr><td class="label">单笔限额</td><td><asp:TextBox ID="tbxSingleLimit" runat="server" /></td></tr>
<tr><td class="label">排序</td><td><asp:TextBox ID="tbxSortNum" runat="server" /></td></tr>
<tr><td class="label">说明</td><td><textarea id="Textarea1" runat="server" rows="4" cols="60"></textarea></td></tr>
<tr><td class="label">图标</td><td><asp:TextBox ID="txImageUrl" runat="server" /></td></tr>
<tr><td class="label">主页</td><td><asp:TextBox ID="tbxHomePage" runat="server" /></td></tr>
<tr><td class="label">启用</td><td><asp:CheckBox ID="chkIsEnable" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回</a></td></tr>
</table>
</form></body></html>
