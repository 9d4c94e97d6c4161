<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Agents.MCList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>下线商家</title>
    <style type="text/css">
        body { font-size: 12px; font-family: 宋体, Arial; }
        table.list { border-collapse: collapse; width: 100%; }
        table.list th { background: #e8f0fb; }
        table.list td, table.list th { border: 1px solid #c5d7ef; padding: 4px; text-align: center; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <table class="list">
            <tr>
                <th>选择</th>
                <th>编号</th>
                <th>登录名</th>
                <th>商家名称</th>
                <th>联系人</th>
                <th>手机</th>
                <th>级别</th>
                <th>所在城市</th>
                <th>上级</th>
            </tr>
            <asp:Repeater ID="rptptype" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><asp:CheckBox ID="chkSelected" runat="server" /></td>
                        <td><asp:Label ID="Label1" runat="server" Text='<%# Eval("ID") %>'></asp:Label></td>
                        <td><%# Eval("LoginName") %></td>
                        <td><%# Eval("McName") %></td>
                        <td><%# Eval("UserName") %></td>
                        <td><%# Eval("Mobile") %></td>
                        <td><%# GetAgentLevel(Convert.ToString(Eval("AgentLevel"))) %></td>
                        <td><%# GetCityName(Convert.ToString(Eval("City"))) %></td>
                        <td><%# GetParent(Convert.ToInt32(Eval("ToAgent"))) %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div style="padding: 5px 0;">
            <asp:LinkButton ID="lnkDeleteSelecteds" runat="server" OnClick="lnkDeleteSelecteds_Click">删除所选</asp:LinkButton>
        </div>
        <webdiyer:AspNetPager ID="pager" runat="server" PageSize="10" OnPageChanged="pager_PageChanged" />
    </form>
</body>
</html>
