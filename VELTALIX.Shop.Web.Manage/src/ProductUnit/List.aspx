<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.ProductUnit.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商品单位</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar"><a href="Edit.aspx">添加单位</a></div>
        <table class="list">
            <tr><th>选择</th><th>编号</th><th>单位名称</th><th>排序</th><th>操作</th></tr>
            <asp:Repeater ID="rptpu" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>'></asp:Label></td>
                        <td><%# Eval("name") %></td>
                        <td><%# Eval("sort") %></td>
                        <td><a href='Edit.aspx?id=<%# Eval("ID") %>'>编辑</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div class="toolbar">
            <asp:LinkButton ID="lnkDeleteSelecteds" runat="server" OnClick="lnkDeleteSelecteds_Click" OnClientClick="return confirm('确认删除所选？')">删除所选</asp:LinkButton>
        </div>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
