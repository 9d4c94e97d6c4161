<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.AdminTop" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理系统</title>
</head>
<body style="margin:0; font-size:12px; background:#7a9cc6;">
    <form id="form1" runat="server">
        <table width="100%" cellpadding="4" cellspacing="0">
            <tr>
                <td style="color:#fff; font-size:16px; font-weight:bold; white-space:nowrap;">后台管理系统</td>
                <td style="text-align:right; color:#fff;">欢迎您，<%= Session["AdminName"] %>　<a href="Logout.aspx" target="_top" style="color:#fff;">退出</a></td>
            </tr>
            <tr>
                <td colspan="2">
                    <asp:Repeater ID="rptModLinks" runat="server">
                        <ItemTemplate>
                            <a href="AdminLeft.aspx?cid=<%# Eval("id") %>" target="left" style="color:#fff; margin-right:12px;"><%# Eval("RName") %></a>
                        </ItemTemplate>
                    </asp:Repeater>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
