<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.Article.Edit" %>
<html><head><meta charset="utf-8" /><title>编辑文章</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<table class="form">
<tr><td class="label">标题</td><td><asp:TextBox ID="txTitle" runat="server" Width="400px" /></td></tr>
<tr><td class="label">内容</td><td><textarea id="Textarea1" runat="server" rows="15" cols="80"></textarea></td></tr>
<tr><td class="label">排序</td><td><asp:TextBox ID="txtSortNum" runat="server" Text="0" /></td></tr>
<tr><td class="label">属性</td><td><asp:CheckBox ID="CbkIsVisble" runat="server" Text="显示" Checked="true" /> <asp:CheckBox ID="CbkIsHot" runat="server" Text="热门" /></td></tr>
<tr><td class="label">创建人 / 时间</td><td><asp:TextBox ID="txtCreateUser" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtCreatTime" runat="server" ReadOnly="true" /></td></tr>
<tr><td class="label">更新人 / 时间</td><td><asp:TextBox ID="txtUpdateUser" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtUpdateTime" runat="server" ReadOnly="true" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx?Type=<%: Request.QueryString["Type"] %>">返回</a></td></tr>
</table>
</form></body></html>
