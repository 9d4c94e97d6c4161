<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.MyMessage" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>站内消息</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <h2>站内消息　<asp:LinkButton ID="lBtnNoRead" runat="server" OnClick="lBtnNoRead_Click">未读</asp:LinkButton>(<%= unread %>)
                    <asp:LinkButton ID="lBtnRead" runat="server" OnClick="lBtnRead_Click">已读</asp:LinkButton>(<%= read %>)</h2>
                <table class="list">
                    <tr><th>标题</th><th>内容</th><th>时间</th></tr>
                    <asp:Repeater ID="rptMessage" runat="server"><ItemTemplate>
                        <tr><td><%# Eval("Title") %></td><td><%# Eval("Contents") %></td><td><%# Eval("CreateTime") %></td></tr>
                    </ItemTemplate></asp:Repeater>
                </table>
                <webdiyer:AspNetPager ID="Pager" runat="server" PageSize="10" OnPageChanged="Pager_PageChanged" />
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
