<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Privileges.Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑权限</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">权限名：</td><td><asp:TextBox ID="txName" runat="server" Enabled="false"></asp:TextBox> 由资源与操作生成</td></tr>
            <tr>
                <td class="label">资源：</td>
                <td>
                    <asp:DropDownList ID="ddlResourcesType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlResourcesType_SelectedIndexChanged"></asp:DropDownList>
                    <asp:DropDownList ID="ddlResources" runat="server"></asp:DropDownList>
                </td>
            </tr>
            <tr><td class="label">操作：</td><td><asp:DropDownList ID="ddlOper" runat="server"></asp:DropDownList></td></tr>
            <tr><td class="label">说明：</td><td><asp:TextBox ID="txDescription" runat="server" Width="300px"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
