<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Shop.UserCenter.SpreadRecord" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>推广提成记录</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop ID="PageTop" runat="server" />
        <div class="main">
            <div class="side"><%= Web.Shop.Data.UserCenter.GetCenterMemu() %></div>
            <div class="content">
                <asp:Panel ID="PanelList" runat="server">
                    <h2>我推荐的会员</h2>
                    <table class="list">
                        <tr><th>会员</th><th>会员编号</th><th>注册时间</th></tr>
                        <asp:Repeater ID="rptSpreadList" runat="server" OnItemCommand="rptSpreadList_ItemCommand"><ItemTemplate>
                            <tr><td><asp:LinkButton ID="lbtnOrder" runat="server" CommandName="ShowOrder" CommandArgument='<%# Eval("UID") %>'><%# Eval("Account") %></asp:LinkButton></td>
                                <td><%# Eval("Signed") %></td><td><%# Eval("RegisterDate") %></td></tr>
                        </ItemTemplate></asp:Repeater>
                    </table>
                    <webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
                </asp:Panel>
                <asp:Panel ID="detailPanel" runat="server" Visible="false">
                    <h2>推广提成记录　<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">返回</asp:LinkButton></h2>
                    <table class="list">
                        <tr><th>消费金额</th><th>提成</th><th>时间</th></tr>
                        <asp:Repeater ID="rptOrderDetails" runat="server"><ItemTemplate>
                            <tr><td><%# Eval("sMoney") %></td><td><%# Eval("sRebates") %></td><td><%# Eval("sDate") %></td></tr>
                        </ItemTemplate></asp:Repeater>
                    </table>
                    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="20" />
                </asp:Panel>
            </div>
        </div>
        <uc:PageFoot ID="PageFoot" runat="server" />
    </form>
</body>
</html>
