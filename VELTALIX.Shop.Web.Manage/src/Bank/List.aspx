<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.Bank.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><head><meta charset="utf-8" /><title>银行管理</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<div class="toolbar"><a href="Edit.aspx">添加银行</a></div>
<table class="list">
<tr><th>选择</th><th>编号</th><th>银行名称</th><th>代码</th><th>系统名称</th><th>日限额</th><th>单笔限额</th><th>排序</th><th>启用</th><th>操作</th></tr>
<asp:Repeater ID="rptBanks" runat="server"><ItemTemplate><tr>
<td><asp:CheckBox ID="chkSelected" runat="server" /></td>
<td><asp:Label ID="Label1" runat="server" Text='<%# Eval("Id") %>' /></td>
<td><asp:Label ID="Label2" runat="server" Text='<%# Eval("BankName") %>' /></td>
<td><%# Eval("Code") %></td><td><%# Eval("SysName") %></td><td><%# Eval("DailyLimit") %></td><td><%# Eval("SingleLimit") %></td>
<td><%# Eval("SortNum") %></td><td><%# Eval("IsEnable") %></td>
<td><a href="Edit.aspx?id=<%# Eval("Id") %>">编辑</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<div class="toolbar"><asp:LinkButton ID="lnkDeleteSelecteds" runat="server" OnClick="lnkDeleteSelecteds_Click">删除所选</asp:LinkButton></div>
<webdiyer:AspNetPager ID="pager" runat="server" PageSize="15" OnPageChanged="pager_PageChanged" />
</form></body></html>
