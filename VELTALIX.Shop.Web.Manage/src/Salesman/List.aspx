<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Salesman.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>业务员管理</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            <asp:TextBox ID="txKeyword" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <a href="Edit.aspx">添加业务员</a>
        </div>
        <table class="list">
            <tr><th>选择</th><th>编号</th><th>姓名</th><th>手机</th><th>地址</th><th>未发放金额</th><th>操作</th></tr>
            <asp:Repeater ID="rptUsers" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>'></asp:Label></td>
                        <td><%# Eval("UserName") %></td>
                        <td><%# Eval("Mobile") %></td>
                        <td><%# Eval("Address") %></td>
                        <td><%# Eval("RmMoney") %></td>
                        <td><a href="Edit.aspx?id=<%# Eval("ID") %>">编辑 / 发放</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div class="toolbar"><asp:Button ID="btnDeleteSelecteds" runat="server" Text="删除所选" OnClick="btnDeleteSelecteds_Click" /></div>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
