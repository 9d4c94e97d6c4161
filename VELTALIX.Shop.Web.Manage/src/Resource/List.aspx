<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Resource.TypeList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>资源管理</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            <asp:TextBox ID="txKeyword" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <a href="ResourceTypeEdit.aspx">添加分类</a>
        </div>
        <table class="list">
            <tr><th>选择</th><th>编号</th><th>分类名</th><th>说明</th><th>操作</th></tr>
            <asp:Repeater ID="rptResources" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("id") %>'></asp:Label></td>
                        <td><%# Eval("RName") %></td>
                        <td><%# Eval("Intro") %></td>
                        <td>
                            <a href="ResourceTypeEdit.aspx?id=<%# Eval("id") %>">编辑</a>
                            <a href="Resources.aspx?id=<%# Eval("id") %>">链接</a>
                            <a href="ResourceEdit.aspx?Type=<%# Eval("id") %>">添加链接</a>
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div class="toolbar"><asp:Button ID="btnDeleteSelecteds" runat="server" Text="删除所选" OnClick="btnDeleteSelecteds_Click" /></div>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
