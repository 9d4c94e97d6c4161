<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Privileges.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>权限库</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            权限名：<asp:TextBox ID="txKeyword" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <a href="Edit.aspx">添加权限</a>
        </div>
        <table class="list">
            <tr><th>选择</th><th>编号</th><th>权限名</th><th>分类</th><th>资源</th><th>操作</th><th></th></tr>
            <asp:Repeater ID="rptPrivileges" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>'></asp:Label></td>
                        <td><%# Eval("PowerName") %></td>
                        <td><%# Eval("TypeName") %></td>
                        <td><%# Eval("RName") %></td>
                        <td><%# Eval("OpName") %></td>
                        <td><a href="Edit.aspx?id=<%# Eval("ID") %>">编辑</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div class="toolbar"><asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="btnDeleteSelecteds_Click" /></div>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
