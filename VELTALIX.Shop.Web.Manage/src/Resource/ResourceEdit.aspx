<%@ Page Language="C#" AutoEventWireup="true" Inherits="VELTALIX.Shop.Web.Manage.Resource.ResourceEdit" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>编辑菜单链接</title>
    <link href="/css/manage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr><td class="label">分类：</td><td><asp:DropDownList ID="ddlModLinkCatalogs" runat="server"></asp:DropDownList></td></tr>
            <tr><td class="label">名称：</td><td><asp:TextBox ID="txName" runat="server"></asp:TextBox></td></tr>
            <tr><td class="label">地址：</td><td><asp:TextBox ID="txLinkUrl" runat="server" Width="300px"></asp:TextBox> 相对后台根目录，如 Admin/List.aspx</td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="List.aspx">返回</a></td></tr>
        </table>
    </form>
</body>
</html>
