<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.merchant.List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>商家管理</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="toolbar">
            名称：<asp:TextBox ID="txKeyword" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <a href="Edit.aspx?dls=<%: Request.QueryString["dls"] %>">添加</a>
        </div>
        <table class="list">
            <tr><th>选择</th><th>编号</th><th>名称</th><th>登录名</th><th>联系人</th><th>手机</th><th>级别</th><th>所在城市</th><th>上级</th><th>操作</th></tr>
            <asp:Repeater ID="rptpsh" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>'></asp:Label></td>
                        <td><%# Eval("McName") %></td>
                        <td><%# Eval("LoginName") %></td>
                        <td><%# Eval("UserName") %></td>
                        <td><%# Eval("Mobile") %></td>
                        <td><%# GetAgentLevel(Convert.ToString(Eval("AgentLevel"))) %></td>
                        <td><%# GetCityName(Convert.ToString(Eval("City"))) %></td>
                        <td><%# GetParent(Convert.ToInt32(Eval("ToAgent"))) %></td>
                        <td>
                            <a href="Edit.aspx?dls=<%# Server.UrlEncode(Request.QueryString["dls"]) %>&amp;id=<%# Eval("ID") %>">编辑</a>
                            <a href="LoginName.aspx?id=<%# Eval("ID") %>">登录账号</a>
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div class="toolbar"><asp:LinkButton ID="lnkDeleteSelecteds" runat="server" OnClick="lnkDeleteSelecteds_Click">删除所选</asp:LinkButton></div>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
