<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.AdminLeft" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>菜单</title>
</head>
<body style="margin:0; font-size:12px; background:#eef3f9;">
    <form id="form1" runat="server">
        <table width="100%" cellpadding="4" cellspacing="0">
            <asp:Repeater ID="rptModLinks" runat="server">
                <ItemTemplate>
                    <tr>
                        <td style="border-bottom:1px solid #c9d7e8;"><a href="<%# Eval("RUrl") %>" target="main"><%# Eval("RName") %></a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
