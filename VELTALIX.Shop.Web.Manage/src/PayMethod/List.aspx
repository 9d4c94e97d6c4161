<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.PayMethod.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><head><meta charset="utf-8" /><title>支付方式</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<div class="toolbar"><a href="Edit.aspx">添加支付方式</a></div>
<table class="list">
<tr><th>选择</th><th>编号</th><th>名称</th><th>系统名称</th><th>商户号</th><th>网关地址</th><th>启用</th><th>操作</th></tr>
<asp:Repeater ID="rptPayMethods" runat="server"><ItemTemplate><tr>
<td><asp:CheckBox ID="chkSelected" runat="server" /></td>
<td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>' /></td>
<td><asp:Label ID="Label2" runat="server" Text='<%# Eval("Pname") %>' /></td>
<td><%# Eval("SysName") %></td><td><%# Eval("Account") %></td><td><%# Eval("ServerURL") %></td><td><%# Eval("IsEnable") %></td>
<td><a href="Edit.aspx?id=<%# Eval("ID") %>">编辑</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<div class="toolbar"><asp:LinkButton ID="lnkDeleteSelecteds" runat="server" OnClick="lnkDeleteSelecteds_Click">删除所选</asp:LinkButton></div>
<webdiyer:AspNetPager ID="pager" runat="server" PageSize="15" OnPageChanged="pager_PageChanged" />
</form></body></html>
