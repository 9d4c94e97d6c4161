<%@ Page Language="C#" Inherits="VELTALIX.Shop.Web.Manage.DeliveryUserAddress.List" %>
<html><head><meta charset="utf-8" /><title>收货地址</title><link rel="stylesheet" href="/css/manage.css" /></head>
<body><form id="form1" runat="server">
<div class="toolbar"><asp:TextBox ID="txtKeyword" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <a href="Add.aspx">添加</a></div>
<asp:GridView ID="gridView" runat="server" CssClass="list" AllowPaging="true" PageSize="20" DataKeyNames="ID" OnPageIndexChanging="gridView_PageIndexChanging" OnRowCreated="gridView_OnRowCreated" OnRowDataBound="gridView_RowDataBound" OnRowDeleting="gridView_RowDeleting"><Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="DeleteThis" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField Text="详细" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="Show.aspx?id={0}" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="Modify.aspx?id={0}" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text="删除" PostBackUrl='<%# "delete.aspx?id=" + Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:Button ID="btnDelete" runat="server" Text="删除所选" OnClick="btnDelete_Click" />
</form></body></html>
