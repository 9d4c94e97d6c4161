<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Role.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑角色</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">角色名：</td><td><asp:TextBox ID="txName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">说明：</td><td><asp:TextBox ID="txDescription" runat="server" Width="300px"></asp:TextBox></td></tr>
            <tr><td class="label">权限分类：</td><td><asp:RadioButtonList ID="radlist" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="radlist_SelectedIndexChanged"></asp:RadioButtonList></td></tr>
            <tr>
                <td class="label">权限：</td>
                <td>
                    <asp:CheckBox ID="cbkAll" runat="server" Text="全选" AutoPostBack="true" OnCheckedChanged="cbkAll_CheckedChanged" />
                    <asp:CheckBoxList ID="CbkPowerList" runat="server" RepeatColumns="4"></asp:CheckBoxList>
                </td>
            </tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存本分类的权限" OnClick="btnSave_Click" /> <a href="List.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
