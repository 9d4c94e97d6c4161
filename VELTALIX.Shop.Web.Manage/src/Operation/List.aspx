<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Operation.List" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>权限操作</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            <asp:TextBox ID="txtKeyword" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <a href="Add.aspx">添加操作</a>
        </div>
        <asp:GridView ID="gridView" runat="server" CssClass="list" AutoGenerateColumns="false" DataKeyNames="id" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gridView_PageIndexChanging" OnRowCreated="gridView_OnRowCreated" OnRowDataBound="gridView_RowDataBound" OnRowDeleting="gridView_RowDeleting">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="DeleteThis" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="id" HeaderText="编号" />
                <asp:BoundField DataField="Code" HeaderText="操作代码" />
                <asp:BoundField DataField="OpName" HeaderText="操作名称" />
                <asp:BoundField DataField="note" HeaderText="说明" />
                <asp:HyperLinkField Text="详细" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Show.aspx?id={0}" />
                <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Modify.aspx?id={0}" />
                <asp:TemplateField><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text="删除" PostBackUrl='<%# "delete.aspx?id=" + Eval("id") %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <div class="toolbar"><asp:Button ID="btnDelete" runat="server" Text="删除所选" OnClick="btnDelete_Click" /></div>
    </form>
</body>
</html>
