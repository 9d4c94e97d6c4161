<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.Article.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><head><meta charset="utf-8" /><title>文章管理</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<div class="toolbar">标题：<asp:TextBox ID="txKeyword" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <a href="Edit.aspx?Type=<%: Request.QueryString["Type"] %>">添加</a></div>
<table class="list">
<tr><th>选择</th><th>编号</th><th>标题</th><th>排序</th><th>显示</th><th>热门</th><th>创建人</th><th>更新人</th><th>更新时间</th><th>操作</th></tr>
<asp:Repeater ID="rptArticles" runat="server"><ItemTemplate><tr>
<td><asp:CheckBox ID="chkSelected" runat="server" /></td>
<td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>' /></td>
<td><asp:Label ID="Label2" runat="server" Text='<%# Eval("Title") %>' /></td>
<td><%# Eval("SortNum") %></td><td><%# Eval("IsShow") %></td><td><%# Eval("IsHot") %></td>
<td><%# Eval("CreateBy") %></td><td><%# Eval("UpdateBy") %></td><td><%# Eval("UpdateTime") %></td>
<td><a href="Edit.aspx?Type=<%# Eval("TypeID") %>&amp;id=<%# Eval("ID") %>">编辑</a></td>
</tr></ItemTemplate></asp:Repeater>
</table>
<div class="toolbar"><asp:LinkButton ID="lnkDeleteSelecteds" runat="server" OnClick="lnkDeleteSelecteds_Click">删除所选</asp:LinkButton></div>
<webdiyer:AspNetPager ID="pager" runat="server" PageSize="15" OnPageChanged="pager_PageChanged" />
</form></body></html>
