<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductTuanGou.List" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商品团购</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            关键字：<asp:TextBox ID="txtKeyword" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
            <a href="Add.aspx">添加</a>
        </div>
        <asp:GridView ID="gridView" runat="server" CssClass="list" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" DataKeyNames="id"
            OnPageIndexChanging="gridView_PageIndexChanging" OnRowCreated="gridView_OnRowCreated" OnRowDataBound="gridView_RowDataBound" OnRowDeleting="gridView_RowDeleting">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="DeleteThis" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="id" HeaderText="编号" />
                <asp:BoundField DataField="productName" HeaderText="商品名称" />
                <asp:BoundField DataField="startime" HeaderText="开始时间" />
                <asp:BoundField DataField="endtime" HeaderText="结束时间" />
                <asp:BoundField DataField="count" HeaderText="限团数量" />
                <asp:HyperLinkField Text="详细" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Show.aspx?id={0}" />
                <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Modify.aspx?id={0}" />
                <asp:TemplateField><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" PostBackUrl='<%# "delete.aspx?id=" + Eval("id") %>'>删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <div class="toolbar"><asp:Button ID="btnDelete" runat="server" Text="删除所选" OnClick="btnDelete_Click" /></div>
    </form>
</body>
</html>
